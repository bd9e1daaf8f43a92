/*
 * Adds a new English-Chinese pair from two input fields. Listeners copy each field's text into eng
 * and chn as it changes. The confirm button adds and saves the pair only when both are filled and
 * neither word is already present.
 */
using UnityEngine;
using UnityEngine.UI;

public class newWordScript : MonoBehaviour
{
    public clickers ckr;
    public jsonReader jdr;
    public InputField engIpt;
    public InputField chnIpt;
    public Button afirm;
    public Button bck;
    private string eng;
    private string chn;
    
    // Start is called before the first frame update
    void Start()
    {
        engIpt.onValueChanged.AddListener(delegate{
            updateEng(engIpt.text);
        });
        chnIpt.onValueChanged.AddListener(delegate{
            updateChn(chnIpt.text);
        });
        afirm.onClick.AddListener(conf);
        bck.onClick.AddListener(returnBck);
    }

    public void returnBck()
    {
        ckr.backtoMenu();
    }

    public void conf()
    {
        // Checking both maps keeps them mirrored and prevents Dictionary.Add from throwing on a
        // duplicate in dictionary1.addNew.
        if(!string.IsNullOrEmpty(eng) && !string.IsNullOrEmpty(chn) && !jdr.checkKey(eng) && !jdr.checkKey2(chn)){
            jdr.addNew(eng,chn);
            // Clearing the fields fires their listeners with "", so a second click adds nothing
            // until new text is typed.
            engIpt.text = "";
            chnIpt.text = "";
            jdr.saveJson();
        }
    }

    public void updateEng(string nv)
    {
        eng = nv;
    }

    public void updateChn(string nv)
    {
        chn = nv;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
