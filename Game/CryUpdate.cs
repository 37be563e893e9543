using UnityEngine;

/// <summary>
/// Same display as CoinUpdateScript but reads the crystal total, with the same label defaults.
/// </summary>
public class CryUpdate : MonoBehaviour
{

    UILabel coinLabel;
    int curCoin = 0;
    public string FowardText = "TOTAL COINS : ";
    public string BackText = "C";

    // Use this for initialization
    void Start()
    {
        coinLabel = GetComponent<UILabel>();
        CoinLabelUpdate();
    }

    // Update is called once per frame
    void Update()
    {
        if (curCoin != CoinManager.cm.CurrentCrystal())
        {
            CoinLabelUpdate();
        }
    }

    void CoinLabelUpdate()
    {
        curCoin = CoinManager.cm.CurrentCrystal();

        if (curCoin < 1000)
        {
            coinLabel.text = FowardText + curCoin.ToString() + BackText;
        }
        else
        {
            // Dividing curCoin here makes the change check in Update succeed every frame once the
            // total reaches 1000.
            curCoin /= 1000;
            coinLabel.text = FowardText + curCoin.ToString() + "K";
        }
    }
}
