using UnityEngine;

namespace LordaDex
{
	/// <summary>
	/// Singleton pattern.
	/// </summary>
	public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		public static T m_Instance;
		public bool m_DontDestroyOnLoad = true;

		protected Singleton()
		{
		}

		void Awake()
		{
			if (m_Instance == null)
			{
				// The first instance to wake becomes the shared one.
				m_Instance = this as T;

				// Make this object persistent
				if ((transform.parent == null) && m_DontDestroyOnLoad)
				{
					DontDestroyOnLoad(gameObject);
				}
			}
			else
			{
				if (this != m_Instance) 
				{
					// Later copies destroy their whole GameObject at once, and OnSingletonAwake
					// runs only for the kept instance.
					DestroyImmediate (gameObject);
				}

				return;
			}

			OnSingletonAwake();
		}

		// Make sure the instance isn't referenced anymore when the user quit, just in case.
		void OnDestroy()
		{
			if (m_Instance == this)
			{
				m_Instance = null;
			}
		}

		/// <summary>
		/// Can be overwritten to handle Awake logic
		/// </summary>
		protected virtual void OnSingletonAwake()
		{
		}
	}
}
