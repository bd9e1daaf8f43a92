using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A single row in the word book showing one English and Chinese pair.
/// </summary>
public class wordPref : MonoBehaviour
{
    public Text eng;
    public Text chn;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void setBoth(string eng1, string chn1)
    {
        eng.text = eng1;
        chn.text = chn1;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
