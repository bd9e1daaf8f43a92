using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

/// <summary>
/// Chinese-to-English drill: shows a Chinese word and waits until the English word is typed in.
/// </summary>
public class ceTestSc : MonoBehaviour
{
    public clickers ckr;
    public jsonReader jdr;
    public InputField cpt;
    public Button bck;
    public Text res;
    public Text tit;
    private string eng = "default";
    private string chn = "default";
    private bool firstTime = true;
    private string resChn = "";
    KeyValuePair<string,string> kpr;
    List<KeyValuePair<string,string>> list1 = new List<KeyValuePair<string,string>>();
    // Start is called before the first frame update
    void Start()
    {
        cpt.onValueChanged.AddListener(delegate {
            updatechn (cpt.text);
        });
        
        bck.onClick.AddListener(returnBck);
    }

    /// <summary>
    /// Fires on every keystroke; the answer counts only when the whole typed text equals the
    /// expected English word exactly, with no partial match.
    /// </summary>
    public void updatechn(string nv)
    {
        chn = nv;
        if(eng == chn && eng != ""){
            if (chn != "")
            {
                Debug.Log("l1");
                correct = true;
                res.text = "剩余" + list1.Count.ToString();
                cpt.text = "";
                // The count shown above was taken before this removal, so it still includes the
                // word just answered.
                list1.Remove(kpr);             
                // Checked entries are keyed by the Chinese word, so the Chinese key is tested
                // here, not the English one.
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
        // An empty list means either the first frame or a finished round; after a finished round
        // the stored progress is wiped so every word comes back.
        if(list1.Count == 0)
        {
            if(!firstTime){
                jdr.dct.checkedChn = new Dictionary<string,string>();
                jdr.saveJson();
            }
            // Index 3 is checkedChn and 1 is chnEng; words already answered in an earlier session
            // are left out of the new list.
            Dictionary<string,string> kns = jdr.dct.getDict(3);
            Dictionary<string,string> kns2 = jdr.dct.getDict(1);
            foreach(KeyValuePair<string,string> kp in kns2){
                if(!kns.ContainsKey(kp.Key))
                    list1.Add(kp);
            }
            firstTime = false;
        }
        if(correct && list1.Count > 0){
            res.text = "剩余" + list1.Count.ToString();
            // The int overload of Random.Range excludes the upper bound, so li always falls
            // between 0 and Count-1.
            int li = Random.Range(0,list1.Count);
            kpr = list1[li];
            eng = kpr.Value;
            resChn = kpr.Key;
            tit.text = resChn;
            correct = false;
        }
    }
}
