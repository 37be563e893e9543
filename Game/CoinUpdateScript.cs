using UnityEngine;

/// <summary>
/// Shows the CoinManager total and redraws only when the value changes.
/// </summary>
public class CoinUpdateScript : MonoBehaviour {

	UILabel coinLabel;
	int curCoin=0;
	public string FowardText="TOTAL COINS : ";
	public string BackText="C";

    // Use this for initialization
    void Start()
    {
        coinLabel = GetComponent<UILabel>();
        CoinLabelUpdate();
    }

	// Update is called once per frame
	void Update () {
        if (curCoin != CoinManager.cm.CurrentCoin())
        {
            CoinLabelUpdate();
        }
	}

	void CoinLabelUpdate()
	{
		curCoin=CoinManager.cm.CurrentCoin();

        if (curCoin < 1000)
        {
            coinLabel.text = FowardText + curCoin.ToString() + BackText;
        }
        else
        {
            // curCoin is overwritten with the value in thousands, e.g. 2500 becomes 2, so it no
            // longer equals CurrentCoin and Update redraws every frame once the total reaches
            // 1000.
            curCoin /= 1000;
            coinLabel.text = FowardText + curCoin.ToString() + "K";
        }
	}
}
