/*
 * When _ReplaceText is called, turns each literal backslash-n typed into the attached Text into a
 * real line break.
 */
using UnityEngine;
using UnityEngine.UI;

public class _97_TextFix : MonoBehaviour
{
    Text myText;
    public void _ReplaceText()
    {
        //解開用於輸入欄位的\n
        myText = GetComponent<Text>();
        // The verbatim string is the two characters backslash and n, not a newline.
        myText.text = myText.text.Replace(@"\n", "\n");
    }
}
