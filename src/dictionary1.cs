/*
 * Holds the word data as four string maps that LitJson saves and loads as one object. engChn and
 * chnEng map the same pairs in both directions, while checkedEng and checkedChn record the words
 * answered in each quiz. The check helpers test for a key, and the add helpers insert entries.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class dictionary1
{
    public Dictionary<string,string> engChn = new Dictionary<string, string>();
    public Dictionary<string,string> chnEng = new Dictionary<string, string>();

    public Dictionary<string,string> checkedEng = new Dictionary<string, string>();
    public Dictionary<string,string> checkedChn = new Dictionary<string, string>();

    public void parseJson(string jdt)
    {
        // LitJson builds a separate instance, and its four maps then replace the ones held here.
        dictionary1 dt = JsonMapper.ToObject<dictionary1>(jdt);
        engChn = dt.engChn;
        chnEng = dt.chnEng;
        checkedEng = dt.checkedEng;
        checkedChn = dt.checkedChn;
        Debug.Log("Parsed");
    }

    /// <summary>
    /// 0, 1 and 2 select engChn, chnEng and checkedEng; any other value, such as 3, returns
    /// checkedChn.
    /// </summary>
    public Dictionary<string,string> getDict(int s)
    {
        if (s == 0)
            return engChn;
        if (s == 1)
            return chnEng;
        if(s == 2)
            return checkedEng;
        return checkedChn;
    }

    /// <summary>
    /// Dictionary.Add throws on a duplicate key, so callers test both checkKey and checkKey2 before
    /// adding.
    /// </summary>
    public void addNew(string eng, string chn)
    {
        engChn.Add(eng,chn);
        chnEng.Add(chn,eng);
    }
    public bool checkKey(string key)
    {
        if(engChn.ContainsKey(key))
            return true;
        return false;
    }
    public bool checkKey2(string key)
    {
        if(chnEng.ContainsKey(key))
            return true;
        return false;
    }

    public bool checkCheckEng(string key)
    {
        if(checkedEng.ContainsKey(key))
            return true;
        return false;
    }
    public bool checkCheckChn(string key)
    {
        if(checkedChn.ContainsKey(key))
            return true;
        return false;
    }
    public void addEngCheck(string eng, string chn)
    {
        checkedEng.Add(eng,chn);
    }
    /// <summary>
    /// The pair is keyed by the Chinese word, so chn becomes the key and eng the value.
    /// </summary>
    public void addChnCheck(string eng, string chn)
    {
        checkedChn.Add(chn,eng);
    }
}
