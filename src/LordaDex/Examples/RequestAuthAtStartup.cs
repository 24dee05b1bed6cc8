/*
 * The Start body is empty, so this component does nothing at startup.
 */
using UnityEngine;
using LordaDex.Screenshot;

namespace LordaDex.Examples
{
	public class RequestAuthAtStartup : MonoBehaviour 
    {
		void Start() 
        {
                      
		}
	}
}
