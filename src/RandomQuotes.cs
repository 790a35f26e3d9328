/*
 * Picks one of five fixed lines at random and writes it to noahQuote each time generateQuote runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomQuotes : MonoBehaviour
{
    public Text noahQuote;
    public void generateQuote()
    {
        // Integer Random.Range excludes 5, so rand is 0 to 4; the final else covers 4, giving each
        // line a one-in-five chance.
        int rand = Random.Range(0, 5);
        if(rand == 0)
        {
            noahQuote.text = "斯是陋室，唯吾德馨。";
        }
        else if(rand == 1)
        {
            noahQuote.text = "小艾……希望她一切都好。";
        }
        else if(rand == 2)
        {
            noahQuote.text = "有时候我在想，如果一切都只是噩梦一场就好了。";
        }
        else if(rand == 3)
        {
            noahQuote.text = "到底是什么人把我带到了这里？";
        }
        else
        {
            noahQuote.text = "每次在选择要获取什么东西时，我总有种自己被别人支配之感。";
        }

    }



}
