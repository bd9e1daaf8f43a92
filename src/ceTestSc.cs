/*
 * Runs the Chinese-to-English quiz: each round shows a Chinese word and waits until the typed
 * English matches the stored translation exactly. Update fills the remaining list from the
 * Chinese-keyed map, skipping words already in the checked-Chinese set, and then picks a random
 * pair. The input listener removes a solved pair and records it as checked in the saved file. The
 * correct flag links the two, since a new word is drawn only after a right answer. When the list
 * runs empty, the checked set is cleared so the next round covers every word again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class ceTestSc : MonoBehaviour
{
    public clickers ckr;
    public jsonReader jdr;
    public InputField cpt;
    public Button bck;
    public Text res;
    public Text tit;
    /// <summary>
    /// Expected English answer for the current word; the answer check also requires it to be
    /// non-empty.
    /// </summary>
    private string eng = "default";
    private string typed = "default";
    /// <summary>
    /// Lets the first refill keep saved progress; only later refills reset the checked set.
    /// </summary>
    private bool firstTime = true;
    private string resChn = "";
    KeyValuePair<string,string> kpr;
    /// <summary>
    /// Pairs from the Chinese-keyed map still to be asked this round, with the Chinese word as Key
    /// and the English as Value.
    /// </summary>
    List<KeyValuePair<string,string>> remaining = new List<KeyValuePair<string,string>>();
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
        // Needs an exact, case-sensitive match with the English answer.
        if(eng == typed && eng != ""){
            // Clearing the field below fires this listener again with "", and this check turns
            // that call into a no-op.
            if (typed != "")
            {
                Debug.Log("l1");
                correct = true;
                res.text = "剩余" + remaining.Count.ToString();
                cpt.text = "";
                remaining.Remove(kpr);             
                // The checked map is keyed by the Chinese word, so a word saved in an earlier
                // session is not added twice.
                if(!jdr.checkCheckChn(resChn)){
                    Debug.Log("加入");
                    jdr.addChnCheck(eng, resChn);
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
        // Example: if every word is already checked at start, the first frame leaves the list
        // empty and clears firstTime. The next frame resets checkedChn, saves it, and refills
        // every word.
        if(remaining.Count == 0)
        {
            if(!firstTime){
                jdr.dct.checkedChn = new Dictionary<string,string>();
                jdr.saveJson();
            }
            // Keys 3 and 1 select the checked-Chinese and Chinese-to-English maps in
            // dictionary1.getDict.
            Dictionary<string,string> answered = jdr.dct.getDict(3);
            Dictionary<string,string> words = jdr.dct.getDict(1);
            foreach(KeyValuePair<string,string> kp in words){
                if(!answered.ContainsKey(kp.Key))
                    remaining.Add(kp);
            }
            firstTime = false;
        }
        if(correct && remaining.Count > 0){
            res.text = "剩余" + remaining.Count.ToString();
            // The int overload of Random.Range excludes the upper bound, so the index always falls
            // between 0 and Count-1.
            kpr = remaining[Random.Range(0,remaining.Count)];
            eng = kpr.Value;
            resChn = kpr.Key;
            tit.text = resChn;
            correct = false;
        }
    }
}
