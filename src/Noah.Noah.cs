using UnityEngine;

public class Noah : MonoBehaviour
{
    // Attributes

    public int hp; //生命(0-100)，生命为零则主人公结束旅途
    public int mood; //心情(0-100)，心情为零则主人公结束旅途
    public int strength; //力量，会在遇到怪物时战斗使用
    public int eq; //情商，会在遇袭时使用
    public int day; //天数(1-6)，六天则天数归零，从第一天重新开始；第六天体力几乎归零
    public int week; //周数，每过一周归零，从第一天重新开始
    public int progress; //搭船进度(0-100)，接近100代表主人公经过一个世纪才能孤苦伶仃地获得自由；没有生存技能的主人公永远无法脱离此世界
    public int money; //钱(0-3000)，主人公可消费物品
    public int chance; //抽奖机会

    //主人公第一天的初始设置
    public Noah()
    {
        hp = 100;
        mood = 80;
        strength = 0;
        eq = 0;
        progress = 0;
        money = 3000;
        day = 0;
        week = 0;
        chance = 0;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
