/*
 * Owns the word data and stores it as test.json under the application's data folder. Start creates
 * the dictionary and loads the file into it. saveJson serializes the whole object back,
 * overwriting the file. The other methods pass straight through to the dictionary, so screens use
 * this component instead of the data class.
 */
using UnityEngine;
using System.IO;
using LitJson;

public class jsonReader : MonoBehaviour
{
    JsonData jdt;
    string jsonString;
    public dictionary1 dct;
    // Start is called before the first frame update
    void Start()
    {
        dct = new dictionary1();
        readJson();
    }
    public void readJson()
    {
        // File.ReadAllText throws if test.json is absent, and dct then keeps its empty maps.
        jsonString = File.ReadAllText(Application.dataPath + "/test.json");
        dct.parseJson(jsonString);
    }

    public void saveJson()
    {
        // Writes all four maps each time, so a saved check also rewrites every word pair.
        File.WriteAllText(Application.dataPath + "/test.json",JsonMapper.ToJson(dct));
    }
    public void addNew(string eng, string chn)
    {
        dct.addNew(eng,chn);
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    public bool checkKey(string key)
    {
        return dct.checkKey(key);
    }
    public bool checkKey2(string key)
    {
        return dct.checkKey2(key);
    }
    public bool checkCheckEng(string key)
    {
        return dct.checkCheckEng(key);
    }
    public bool checkCheckChn(string key)
    {
        return dct.checkCheckChn(key);
    }
    public void addEngCheck(string eng, string chn)
    {
        dct.addEngCheck(eng,chn);
    }
    public void addChnCheck(string eng, string chn)
    {
        dct.addChnCheck(eng,chn);
    }
}
