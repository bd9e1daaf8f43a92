/*
 * Shows every saved word pair as a row in a scrolling list, filtered by the prefix typed into a
 * search field. The done flag links the search listener to Update. A change in the search text
 * destroys the current rows and clears done, and the next Update rebuilds the rows from the
 * English-keyed map and sizes the content area to fit. Because done starts false, the first frame
 * after the panel becomes active builds the full list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class noteBookScr : MonoBehaviour
{
    /// <summary>
    /// False means the rows need rebuilding on the next frame.
    /// </summary>
    private bool done;
    private int height;
    public Button bck;
    public clickers ckr;
    public GameObject prefeb1;
    public GameObject UiCont;
    public jsonReader jrd;

    public InputField cpt;
    private string searchBar = "";

    
    /// <summary>
    /// Points at the shared English-to-Chinese map, or at a filtered copy while a search is active.
    /// </summary>
    public Dictionary<string,string> engChn = new Dictionary<string, string>();
    List<GameObject> wordList = new List<GameObject>();
    // Start is called before the first frame update
    
    void Start()
    {
        bck.onClick.AddListener(returnBck);

        cpt.onValueChanged.AddListener(delegate {
            updatechn (cpt.text);
        });
    }

    public void updatechn(string nv)
    {
        searchBar = nv;
        done = false;
        foreach(GameObject gb in wordList)
        {
            Destroy(gb);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Rebuilds only once per change, so rows are not created again on every frame.
        if(!done)
        {
            done = true;
            engChn = jrd.dct.engChn;
            if(searchBar != "")
            {
                Dictionary<string,string> tmpengChn = new Dictionary<string,string>();
                foreach(KeyValuePair<string,string> kpr in engChn)
                {
                    string searchKey = kpr.Key;
                    // Keys shorter than the search text are skipped, so Substring is never asked
                    // for more characters than exist.
                    if(searchBar.Length <= kpr.Key.Length)
                    {
                        searchKey = kpr.Key.Substring(0,searchBar.Length);
                        // Case-sensitive prefix test: searching "ap" keeps "apple" and drops
                        // "Apple" and "map".
                        if(searchKey == searchBar)
                        {
                            tmpengChn.Add(kpr.Key,kpr.Value);
                        }
                    }
                    
                }
                // Swaps in the filtered copy for this build only; the saved map is not changed.
                engChn = tmpengChn;
            }
            // Each row takes 110 units plus a 10-unit margin, so 3 words need 340.
            height = 110 * engChn.Count + 10;
            RectTransform ct = UiCont.GetComponent<RectTransform>();
            ct.sizeDelta = new Vector2(ct.sizeDelta.x, height);
            int index = 0;
            foreach(KeyValuePair<string,string> kp in engChn)
            {
                GameObject tmp = Instantiate(prefeb1);
                tmp.GetComponent<wordPref>().setBoth(kp.Key,kp.Value);
                tmp.transform.parent = UiCont.transform;
                // Rows run downward from the top at y = -10, -120, -230 and so on, with x fixed at
                // -540.
                tmp.GetComponent<RectTransform>().localPosition = new Vector2(-540, -110 * index - 10);
                index += 1;
                wordList.Add(tmp);
            }

            
        }
        
    }
    
    public void returnBck()
    {
        // Leaving drops the rows, so the list is built again from the words when the book reopens.
        updatechn(searchBar);
        ckr.backtoMenu();
    }
}
