/*
 * Holds state the game's scripts share: writeTF points at the instance whose Awake ran last.
 * PassDay moves Noah's day and week, then calls Effect once per activeItems entry, so an item
 * listed twice acts twice.
 */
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

    //过一天：天数1-6循环，每过六天周数加一，再让每个已启用的物品生效
    public void PassDay()
    {
        noah.day += 1;
        if (noah.day > 6)
        {
            noah.day = 1;
            noah.week += 1;
        }
        foreach (Items item in activeItems)
        {
            item.Effect();
        }
    }
}
