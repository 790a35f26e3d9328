/*
 * Defines a shop item base whose Purchase checks a shared Noah's money and chance, marks the item
 * active, appends it to WriteToFile.writeTF.activeItems, then runs the subclass's UponPurchase
 * hook. Subclasses implement UponPurchase for a one-time change and Effect for a repeated change
 * to Noah's stats, and both append narrative text to WriteToFile.writeTF.logTxt. ShowItemInfo
 * fills the detail texts and rewires the buy button so a click purchases this item and hides the
 * detail panel. Counters in the book items carry state between Effect calls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
    
public abstract class Items: MonoBehaviour
{
    public int cost;
    public string itemName;
    public string description;
    public string itemTag;
    /// <summary>
    /// Set by Purchase and SetActive and cleared by Confiscate; while true, only an item tagged
    /// "daily" can be bought again.
    /// </summary>
    public bool isActive;
    public Image icon;
    public Text costTxt;
    public Text nameTxt;
    public Text descTxt;
    public Button myButton;
    public GameObject itemDetails; 
    /// <summary>
    /// Shown by Purchase instead of a log message when noah.chance is zero or less.
    /// </summary>
    public GameObject addChancePopup;

    //个人物品属性
    public Noah noah;

    //设定物品价格
    public int GetCost() { return cost; }
    public void SetCost(int cst) { cost = cst; }

    //设定物品介绍
    public string GetDesc() { return description; }
    public void SetDesc(string descp) { description = descp; }

    //设定物品名字
    public string GetName() { return itemName; }
    public void SetName(string nam) { itemName = nam; }

    //设定物品种类
    public string GetTag() { return itemTag; }
    public void SetTag(string tg) { itemTag = tg; }

    //设定物品予否为已启用
    public bool GetActive() { return isActive; }
    /// <summary>
    /// Takes no argument and only ever sets true; Confiscate is the way back to false.
    /// </summary>
    public void SetActive() { isActive = true; }

    public void Purchase()
    {
        // Both money and a chance are required; e.g. money 3000, cost 500, chance 0 fails here and
        // falls to the popup branch.
        if(noah.money >= cost && noah.chance > 0) //物品价格低于当下日志主人公金钱数以及抽奖机会至少一次则可以购买
        {
            // An inactive item passes whatever its tag; an active one passes only when its tag is
            // exactly "daily".
            if (!GetActive()||GetTag().Equals("daily")) //物品类型不能为一次性或者永久性物品，但是至少为每日或者临时物品
            {
                noah.money -= cost; //减少主人公的储蓄
                noah.chance--; //减少抽奖机会
                isActive = true; //设定物品为生效
                // Each successful purchase appends this again, so a daily item bought twice
                // appears twice in activeItems.
                WriteToFile.writeTF.activeItems.Add(this); //添加物品到物品表
                // Runs after money and chance are debited and the item is listed, so the subclass
                // sees the reduced values.
                UponPurchase(); //创建生效动作
                Debug.Log("Purchase complete");
            }
            else
            {
                Debug.Log("Not enough money, not enough chance, or item can't be bought twice");
            }
        }
        else
        {
            // With chance at zero or less the popup wins even if money is also short; otherwise
            // the failure is money alone.
            if (noah.chance <= 0)
            {
                addChancePopup.gameObject.SetActive(true);
            }
            else
            {
                Debug.Log("Not enough money, not enough chance, or item can't be bought twice");
            }
        }
    }

    //对临时物品的没收
    public void Confiscate()
    {
        isActive = false;
        // List.Remove drops only the first occurrence, leaving any further copies added by
        // repeated daily purchases.
        WriteToFile.writeTF.activeItems.Remove(this);
    }

    //展现临时物品属性
    public void ShowItemInfo()
    {
        //设置几个Text为相应属性值
        costTxt.text = cost.ToString();
        nameTxt.text = itemName;
        descTxt.text = description;
        UpdatePurchaseBtn();
    }

    //物品购买按键
    public void UpdatePurchaseBtn()
    {
        Button buyBtn = myButton.GetComponent<Button>();
        // Clearing first keeps a single handler; otherwise each ShowItemInfo call would add
        // another and one click would purchase several times.
        buyBtn.onClick.RemoveAllListeners();
        buyBtn.onClick.AddListener(() =>
        {
            Purchase();
            // The panel is hidden after every click, whether or not Purchase succeeded.
            HidePanel();
        });
    }

    private void HidePanel()
    {
        itemDetails.gameObject.SetActive(false);
    }

    public abstract void Effect();

    public abstract void UponPurchase();
}

//每个临时物品以下都需要初始化，即使其为一次性或者是永久性物品
public class BibleBook : Items 
{
    /// <summary>
    /// Reading progress; UponPurchase resets it to 1, so each purchase restarts the book.
    /// </summary>
    int counter;
    public override void UponPurchase()
    {
        counter = 1;
        noah.eq += 5;
        WriteToFile.writeTF.logTxt.text += "\n小申把圣经中空的几页撕下来填补缝隙，庇护所完成度+5";
    }

    public override void Effect()
    {
        // Calls with counter 1 through 6 each give +5 hp and +5 mood, +30 of each over six calls.
        if (counter <= 6)
        {
            noah.hp += 5;
            noah.mood += 5;
            WriteToFile.writeTF.logTxt.text += "\n读完了圣经的前六分之" + counter.ToString() + "，心情和生命力都各增加了五点！";
            counter += 1;
        }
        else if (counter == 7)
        {
            // The seventh call gives the finishing bonus and moves counter to 8, so later calls
            // fall to the random branch.
            noah.mood += 10;
            WriteToFile.writeTF.logTxt.text += "\n圣经……终于读完了。神用七日造世，而我用七日……完成了对圣经的阅读！接下来我就可以用这些纸张来加固漏风的庇护所了……(心情+10.庇护所完成度+10)";
            noah.eq += 10;
            counter += 1;
        }
        else if (Random.Range(0.0f, 1.0f) <= 0.15f)
        {
            // From then on, each call has about a 15% chance of +1 mood.
            noah.mood += 1;
            WriteToFile.writeTF.logTxt.text += "今天恰巧有时间，看了看墙上圣经的残页，得到了一点内心的平静。";
        }
    }
}

public class EQBook : Items 
{
    int counter;
    public override void UponPurchase()
    {
        // Starting at 4, Effect adds 8, 6, 4, 2 over four calls, logged as days 2 to 5 via 6 -
        // counter; with the purchase's 10 that is +30 eq, and counter 0 then stops it.
        counter = 4;
        noah.eq += 10;
        WriteToFile.writeTF.logTxt.text += "\n买到了野外生存手册！可以照着给自己建庇护所！阅读的第1天，庇护所完成度+10";
    }

    public override void Effect()
    {
        if (counter > 0)
        {
            noah.eq += 2 * counter;
            WriteToFile.writeTF.logTxt.text += "\n阅读生存手册的第" + (6 - counter).ToString()+"天，庇护所完成度+"+(2 * counter).ToString();
            counter -= 1;
        }
    }
}

public class Graver : Items 
{
    public override void UponPurchase()
    {
        noah.mood += 15;
        WriteToFile.writeTF.logTxt.text += "\n得到了把刻刀！可以用来刻石头？（心情+15）";
    }

    public override void Effect()
    {
        // Roughly a 12% chance per call, gated on WriteToFile.writeTF.graver's active flag rather
        // than this instance's isActive.
        if(WriteToFile.writeTF.graver.GetActive() && Random.Range(0.0f, 1.0f) <= 0.12)
        {
            noah.mood += 10;
            WriteToFile.writeTF.logTxt.text += "\n今天用刻刀刻了一会儿石头玩（心情+10）";
        }
        // Independent of the roll above: any call made while noah.day is 5 adds 1 progress.
        if (noah.day == 5)
        {
            noah.progress += 1;
            WriteToFile.writeTF.logTxt.text += "\n偶尔用刻刀刻一下其他东西也不错（进度+1）";
        }
    }

}

public class Hammer : Items 
{
    public override void UponPurchase()
    {
        WriteToFile.writeTF.logTxt.text += "\n这把锤子已经有些磨损了，不过它用起来还不错。";
    }

    public override void Effect()
    {
        // Every call adds 1 eq and 1 progress; a second progress point needs both hp and mood at
        // 80 or more.
        noah.eq += 1;
        noah.progress += 1;
        WriteToFile.writeTF.logTxt.text += "\n滴水穿石，积少成多，使用锤子进行建造也是此理。庇护所&造船进度+1";
        if (noah.hp >= 80 && noah.mood >= 80)
        {
            noah.progress += 1;
            WriteToFile.writeTF.logTxt.text += "\n今天心情和体力不错，用锤子多工作了一会儿。";
        }

    }

}

public class Ibuprofen : Items 
{
    public override void UponPurchase()
    {
        WriteToFile.writeTF.logTxt.text += "\n获得了万能神药艾布坡酚！";
    }

    public override void Effect()
    {
        // Heals only at hp 50 or below; e.g. hp 45 becomes 55, and a later call at 55 does
        // nothing.
        if (noah.hp <= 50)
        {
            noah.hp += 10;
            noah.mood += 1;
            WriteToFile.writeTF.logTxt.text += "\n伤痛之时，吃一片艾布坡酚。（生命+10，心情+1）";
        }
    }
}

public class Knife : Items 
{
    public override void UponPurchase()
    {
        noah.strength += 50;
        WriteToFile.writeTF.logTxt.text += "\n得到了一把刀！（武力+50）";
    }

    public override void Effect()
    {
        // The 5% cut roll comes first; when it hits, the low-mood branch is skipped for that call.
        if (Random.Range(0.0f, 1.0f) <= 0.05f)
        {
            noah.hp -= 5;
            WriteToFile.writeTF.logTxt.text += "\n今天拿着刀比划的时候居然割到手了……（生命-5）";
        }
        else if (noah.mood <= 20) //心情小于等于20
        {
            noah.hp -= 20;
            WriteToFile.writeTF.logTxt.text += "\n一把小刀，可以用来防身，也可以轻易地用来……自杀。对不起了，小艾……没能逃出这里和你团聚……希望你找到比我更好的人，从此往后一直幸福。";
            WriteToFile.writeTF.logTxt.text += "达成成就：心痛胜于刀割";
        }
    }
}

public class Mug : Items 
{
    public override void UponPurchase()
    {
        WriteToFile.writeTF.logTxt.text += "\n看着这个茶杯，我想小艾了。";
    }

    public override void Effect()
    {
        // Integer Random.Range excludes the max, so rand is -10 to 40; it is drawn every call but
        // applied only when the 25% roll passes.
        int rand = Random.Range(-10, 41);
        if (Random.Range(0.0f, 1.0f) <= 0.25f)
        {
            WriteToFile.writeTF.logTxt.text += "\n今天，我拿出茶杯看了一看。";
            noah.mood += rand;
            if (rand < 0)
            {
                WriteToFile.writeTF.logTxt.text += "我突然想到，小艾会不会发现家中的这个茶杯失踪呢？还是说，这是个复制品……（心情" + rand  + "）";
            }
            else if (rand == 0)
            {
                WriteToFile.writeTF.logTxt.text += "我烧了一杯水，静静地喝着（心情不加不减）（这和方舟抽到六星一样稀有，请玩家珍惜并截图返图！）";
            }
            else 
            {
                WriteToFile.writeTF.logTxt.text += "我一定要振作起来，离开这个地方，回到小艾身边！（心情" + rand + "）";
            }
        }
    }
}

public class Photograph : Items
{
    public override void UponPurchase()
    {
        noah.mood -= 20;
        WriteToFile.writeTF.logTxt.text += "\n呜呜呜呜呜呜小艾……（心情-20）";
    }

    public override void Effect()
    {
        // Adds 10 mood whenever mood is 50 or below, e.g. 45 to 55, and then does nothing until
        // mood drops again.
        if(noah.mood <= 50) //心情小于等于50
        {
            noah.mood += 10;
            WriteToFile.writeTF.logTxt.text += "\n心情低落之时，我又拿出了与小艾的合照。这张照片承载着的我和小艾的美好回忆，给我带来了一丝温暖和信念。为了小艾，我一定要振作起来！（心情+10）";

        }
    }


}

public class Rocks : Items
{
    public override void UponPurchase()
    {
        noah.mood += 25;
        WriteToFile.writeTF.logTxt.text += "\n得到了一些石头！小申很开心（心情+25）";
    }

    /// <summary>
    /// No repeated effect; only the purchase changes mood.
    /// </summary>
    public override void Effect()
    {
    }
}

public class StrengthBook : Items 
{
    int counter;
    public override void UponPurchase()
    {
        // Same schedule as EQBook: +10 strength at purchase, then 8, 6, 4, 2 over four calls, +30
        // in all, with the 5 hp loss only at purchase.
        counter = 4;
        noah.strength += 10;
        noah.hp -= 5;
        WriteToFile.writeTF.logTxt.text += "\n买到了葵花宝典！阅读和练习的第1天，学习到了不少招式，武力值+10，不过累到了，生命值-5";
    }

    public override void Effect()
    {
        if (counter > 0)
        {
            noah.strength += 2 * counter;
            WriteToFile.writeTF.logTxt.text += "\n阅读葵花宝典的第" + (6 - counter).ToString() + "天，武力+" + (2 * counter).ToString();
            counter -= 1;
        }
    }
}
