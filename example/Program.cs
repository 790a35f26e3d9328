// The host's part that Unity would play: it builds the scene, starts the scripts, and turns typed lines into a player's clicks.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Every object the host makes is kept here by name. Make stores it with the indexer, so a second
// object of the same name would replace the first. The replaced object would then miss Awake and
// Start and could not be named in a command.
Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
GameObject Make(string name)
{
    return objects[name] = new GameObject(name);
}

// Noah and WriteToFile share one object, and the manager's noah and logTxt are set here, before
// any Awake or Start runs.
GameObject game = Make("Game");
Noah noah = game.AddComponent<Noah>();
WriteToFile manager = game.AddComponent<WriteToFile>();
manager.noah = noah;
manager.logTxt = Make("Log").AddComponent<Text>();

// One detail panel, one set of texts and one buy button serve every item; the panel and the chance
// popup start hidden.
GameObject itemDetails = Make("ItemDetails");
itemDetails.SetActive(false);
Text costTxt = Make("Cost").AddComponent<Text>();
Text nameTxt = Make("Name").AddComponent<Text>();
Text descTxt = Make("Description").AddComponent<Text>();
Button buyButton = Make("Buy").AddComponent<Button>();
GameObject addChancePopup = Make("AddChancePopup");
addChancePopup.SetActive(false);
// Each item is registered under its class name, so typing that name (for example Mug) selects it;
// all items get the same shared texts, button and panels.
void Item<T>(int cost, string itemName, string description, string itemTag) where T : Items
{
    T item = Make(typeof(T).Name).AddComponent<T>();
    item.cost = cost;
    item.itemName = itemName;
    item.description = description;
    item.itemTag = itemTag;
    item.noah = noah;
    item.costTxt = costTxt;
    item.nameTxt = nameTxt;
    item.descTxt = descTxt;
    item.myButton = buyButton;
    item.itemDetails = itemDetails;
    item.addChancePopup = addChancePopup;
}
Item<BibleBook>(300, "圣经", "厚厚的一本圣经，每天读一点。", "forever");
Item<EQBook>(500, "野外生存手册", "照着它给自己建庇护所。", "forever");
Item<Graver>(400, "刻刀", "可以用来刻石头。", "forever");
Item<Hammer>(600, "锤子", "有些磨损了，用来建造还不错。", "forever");
Item<Ibuprofen>(100, "艾布坡酚", "万能神药，伤痛之时吃一片。", "daily");
Item<Knife>(700, "小刀", "可以用来防身。", "temporary");
Item<Mug>(200, "茶杯", "家中的那个茶杯。", "forever");
Item<Photograph>(150, "合照", "小申与小艾的合照。", "forever");
Item<Rocks>(50, "石头", "一些石头。", "daily");
Item<StrengthBook>(500, "葵花宝典", "一本武功秘籍。", "forever");
// The graver is found again by its class name, the key Item<T> used.
manager.graver = objects["Graver"].GetComponent<Graver>();

// The Button is read from the same object as the ad script; the host adds no Button there itself.
Button videoButton = Make("RewardedAdsButton").AddComponent<RewardedAdsButton>().GetComponent<Button>();
Button daySkipButton = Make("DaySkipAdButton").AddComponent<DaySkipAdButton>().GetComponent<Button>();
Make("Ads").AddComponent<InitializeAdsScript>();
objects["Ads"].AddComponent<BannerAdsScript>();
RandomQuotes quotes = Make("Quote").AddComponent<RandomQuotes>();
quotes.noahQuote = quotes.gameObject.AddComponent<Text>();
GameObject ui = Make("UI");
ShowHideObj showHide = ui.AddComponent<ShowHideObj>();
ShowOrHide showOrHide = ui.AddComponent<ShowOrHide>();
LoadScene loadScene = ui.AddComponent<LoadScene>();
DelayedHide delayedHide = ui.AddComponent<DelayedHide>();
delayedHide.gObject1 = Make("Hint");

// All objects get Awake before any gets Start, the order Unity keeps. The list is a snapshot, so
// objects made after this line would get neither.
List<GameObject> scene = new List<GameObject>(objects.Values);
scene.ForEach(o => o.SendMessage("Awake"));
scene.ForEach(o => o.SendMessage("Start"));

int logShown = 0;
string line;
while ((line = Console.ReadLine()) != null)
{
    // Every typed line moves the clock one second, which lets DelayedHide's waiting coroutine come
    // due after enough commands.
    Time.Advance(1f); //玩家点击所花的时间
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    string command = words.Length > 0 ? words[0] : "";
    string name = words.Length > 1 ? words[1] : "";
    GameObject target = objects.GetValueOrDefault(name);
    // An item's class name is checked before the keywords. The name of an object without an Items
    // script gives null and falls through to them.
    Items item = objects.GetValueOrDefault(command)?.GetComponent<Items>();
    if (item)
    {
        itemDetails.SetActive(true);
        item.ShowItemInfo();
        Console.WriteLine(nameTxt.text + " " + costTxt.text + ": " + descTxt.text);
    }
    else if (command == "buy")
    {
        buyButton.onClick.Invoke();
        Console.WriteLine("AddChancePopup shown: " + addChancePopup.activeSelf);
    }
    else if (command == "day") manager.PassDay();
    else if (command == "video" || command == "dayskip")
    {
        Button adButton = command == "video" ? videoButton : daySkipButton;
        // A button that is not interactable is not clicked. With skip, the stub's next Show
        // reports Skipped, and it goes back to Finished after that one Show.
        if (adButton.interactable)
        {
            if (name == "skip") Advertisement.nextShowResult = ShowResult.Skipped;
            adButton.onClick.Invoke();
        }
        Console.WriteLine("daySkipCounter " + manager.daySkipCounter);
    }
    else if (command == "quote")
    {
        quotes.generateQuote();
        Console.WriteLine(quotes.noahQuote.text);
    }
    else if (command == "delayedhide")
    {
        delayedHide.StartCorDisp();
        Console.WriteLine("Hint shown: " + delayedHide.gObject1.activeSelf);
    }
    else if (command == "load" && name != "")
    {
        loadScene.LoadScn(name);
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
    }
    else if (target && (command == "show" || command == "hide" || command == "toggle"))
    {
        if (command == "show") showHide.ShowObj(target);
        else if (command == "hide") showHide.HideObj(target);
        else showOrHide.SwitchAppear(target);
        Console.WriteLine(name + " shown: " + target.activeSelf);
    }
    else
    {
        // Unknown or incomplete input prints usage, and continue skips the log and status lines.
        Console.WriteLine("usage: ITEMCLASS | buy | day | video [skip] | dayskip [skip] | quote | show/hide/toggle OBJECT | delayedhide | load SCENE");
        continue;
    }
    // Prints only the log text added by this command. If 40 characters were shown and the log is
    // now 65 long, characters 40 to 64 are printed without their leading newlines.
    if (manager.logTxt.text.Length > logShown) Console.WriteLine(manager.logTxt.text.Substring(logShown).TrimStart('\n'));
    logShown = manager.logTxt.text.Length;
    Console.WriteLine($"hp {noah.hp} mood {noah.mood} strength {noah.strength} eq {noah.eq} progress {noah.progress} money {noah.money} chance {noah.chance} day {noah.day} week {noah.week}");
}
