using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WriteToFile : MonoBehaviour
{
    public static WriteToFile writeTF;
    public Noah noah;
    public Text logTxt; //日志
    public Graver graver;
    public List<Items> activeItems = new List<Items>();
    public int daySkipCounter;

    void Awake()
    {
        writeTF = this;
    }

    //增加一次抽奖机会
    public void AddChance()
    {
        noah.chance += 1;
    }
}
