/*
 * Runs the English-to-Chinese quiz: each round shows an English word and compares the typed text
 * against its Chinese translation. Update refills the remaining list from the English-keyed map,
 * skipping words in the checked-English set, and draws a random pair when the previous word has
 * been solved. The input listener removes the solved pair and saves it as checked. After the first
 * round, an empty list resets the checked-English set so every word comes back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class ecTestSc : MonoBehaviour
{
    public clickers ckr;
    public jsonReader jdr;
    public InputField cpt;
    public Button bck;
    public Text res;
    public Text tit;
    /// <summary>
    /// Current English word shown as the title; the answer check also requires it to be non-empty.
    /// </summary>
    private string eng = "default";
    private string typed = "default";
    /// <summary>
    /// Keeps the first refill from wiping progress loaded from the file.
    /// </summary>
    private bool firstTime = true;
    private string resChn = "";
    KeyValuePair<string,string> kpr;
    List<KeyValuePair<string,string>> remaining = new List<KeyValuePair<string,string>>() ;
    // Start is called before the first frame update
    void Start()
    {
        cpt.onValueChanged.AddListener(delegate {
            updatechn (cpt.text);
        });
        
        bck.onClick.AddListener(returnBck);
    }

    public void updatechn(string nv)
    {
        typed = nv;
        // This runs on every keystroke and tests containment, not equality: if the translation is
        // "xyz", typing just "y" already passes.
        if(resChn.Contains(typed) && eng != ""){
            // Clearing the field re-enters this listener with "", and this check skips that empty
            // value.
            if (typed != "")
            {
                Debug.Log("l1");
                correct = true;
                res.text = "剩余" + remaining.Count.ToString();
                cpt.text = "";
                remaining.Remove(kpr);             
                // The checked map is keyed by the English word, so a word is recorded only once.
                if(!jdr.checkCheckEng(eng)){
                    jdr.addEngCheck(eng, resChn);
                    jdr.saveJson();
                }                
            }
        }
    }

    public void returnBck()
    {
        ckr.backtoMenu();
    }

    private bool correct = true;

    // Update is called once per frame
    void Update()
    {
        if(remaining.Count == 0)
        {
            if(!firstTime){
                jdr.dct.checkedEng = new Dictionary<string,string>();
                jdr.saveJson();
            }
            // Keys 2 and 0 select the checked-English and English-to-Chinese maps.
            Dictionary<string,string> answered = jdr.dct.getDict(2);
            Dictionary<string,string> words = jdr.dct.getDict(0);
            foreach(KeyValuePair<string,string> kp in words){
                if(!answered.ContainsKey(kp.Key))
                    remaining.Add(kp);
            }
            firstTime = false;
        }
        if(correct && remaining.Count > 0){
            res.text = "剩余" + remaining.Count.ToString();
            // Random.Range with integers excludes its upper bound, so the index stays below Count.
            kpr = remaining[Random.Range(0,remaining.Count)];
            eng = kpr.Key;
            resChn = kpr.Value;
            tit.text = eng;
            correct = false;
        }
    }
}
