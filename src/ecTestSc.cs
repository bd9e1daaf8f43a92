using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

/// <summary>
/// English-to-Chinese drill: shows an English word and accepts any non-empty text contained in its
/// Chinese translation.
/// </summary>
public class ecTestSc : MonoBehaviour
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
    List<KeyValuePair<string,string>> list1 = new List<KeyValuePair<string,string>>() ;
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
        chn = nv;
        // A substring check, so typing even one correct character counts as a right answer.
        if(resChn.Contains(chn) && eng != ""){
            if (chn != "")
            {
                Debug.Log("l1");
                correct = true;
                // Shows the count from before the removal below.
                res.text = "剩余" + list1.Count.ToString();
                cpt.text = "";
                list1.Remove(kpr);             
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
        // After a full round checkedEng is cleared and saved, which starts a new cycle; on the
        // first pass earlier progress is kept.
        if(list1.Count == 0)
        {
            if(!firstTime){
                jdr.dct.checkedEng = new Dictionary<string,string>();
                jdr.saveJson();
            }
            // Index 2 is checkedEng and 0 is engChn; only English words not yet answered go into
            // the list.
            Dictionary<string,string> kns = jdr.dct.getDict(2);
            Dictionary<string,string> kns2 = jdr.dct.getDict(0);
            foreach(KeyValuePair<string,string> kp in kns2){
                if(!kns.ContainsKey(kp.Key))
                    list1.Add(kp);
            }
            firstTime = false;
        }
        if(correct && list1.Count > 0){
            res.text = "剩余" + list1.Count.ToString();
            int li = Random.Range(0,list1.Count);
            kpr = list1[li];
            eng = kpr.Key;
            resChn = kpr.Value;
            tit.text = eng;
            correct = false;
        }
    }
}
