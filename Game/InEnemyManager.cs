using UnityEngine;
using System.Collections;
using Holoville.HOTween;

/// <summary>
/// Spawns the runner's hazards on randomized timers and stages the boss; one instance, reachable
/// through the static field set in Awake.
/// </summary>
public class InEnemyManager : MonoBehaviour
{
    public static InEnemyManager enemymanager;
    GameObject Player;

    BulletRecycler eleRecyclerPrefab;
    public int eleMinTime = 10;
    public int eleMaxTime = 30;
    public GameObject[] EnemyEle;


    public int itemMinTime = 20;
    public int itemMaxTime = 60;
    public GameObject itemBox;
    [HideInInspector]
    public bool itemBoxOn = false;

    public int missaleMinTime = 23;
    public int missaleMaxTime = 30;
    public GameObject warningMissale;

    public int laserMinTime = 45;
    public int laserMaxTime = 60;
    public int laserWaitTime = 2;
    BulletRecycler laserRecyclerLaser;
    public GameObject laser;

    public GameObject[] coins;
    public GameObject[] LastCoins;
    [HideInInspector]
    public bool coinOn;

    public Transform underPlane;
    public Transform upPlane;


    [HideInInspector]
    public bool laserOn = false;


    public int coinCount = 0;
    public UILabel coinlabel;
    public Transform coinPre;
    System.Text.StringBuilder sb;
    public enum ItemEnemystate
    {
        coinState,
        eleState,
        missaleState,
        laserState
    }

    public int bossApper = 180;
    public float findCoinTime = 5f;
    public bool bossOn = false;
    public GameObject bossApperText;
    public GameObject bossItem;
    public GameObject[] bossObject;

    public bool resetPlayer;
    public GameObject resetUI;

    bool eleOn;
    void Awake()
    {
        enemymanager = this;
        sb = new System.Text.StringBuilder();
    }
    /// <summary>
    /// Adds coinNum to both the run total and the persistent CoinManager total, then redraws the
    /// label; a negative coinNum lowers both.
    /// </summary>
    public void CoinLabelUpdate(int coinNum)
    {
        coinCount += coinNum;
        CoinManager.cm.IncreaseCoin(coinNum);

        sb.Remove(0, sb.Length);
        // The "000" format pads to at least three digits, e.g. 7 shows as "007" and 1234 as
        // "1234".
        sb.Append(coinCount.ToString("000"));
        coinlabel.text = sb.ToString();
        // Once the count needs a fourth digit, coinPre moves to x = 103 once; the x < 100 test
        // keeps it from moving again on later updates.
        if ((coinPre.transform.position.x < 100) && (coinCount > 999))
        {
            coinPre.transform.position = new Vector3(100 + 3, coinPre.transform.position.y, coinPre.transform.position.z);
        }
    }
    // Use this for initialization
    void Start()
    {
        // HOTween must be initialised before any tween in the scene runs, so this comes first in
        // Start.
        HOTween.Init(true, true, true);
        // Only EnemyEle[0] is pooled, with 3 instances; EleState can take up to 5 from it in one
        // wave.
        eleRecyclerPrefab = new BulletRecycler(EnemyEle[0], 3);
        laserRecyclerLaser = new BulletRecycler(laser, 1);
        Player = GameObject.FindGameObjectWithTag("Player").gameObject;

        EleStart();
        MissaleStart();
        ItemBoxStart();
        LaserStart();
        BossStart();
        
    }
    /// <summary>
    /// Restarts every spawner; eleOn is cleared first because EleStart refuses to start while it is
    /// still true.
    /// </summary>
    public void AllStart()
    {
        eleOn = false;
        EleStart();
        MissaleStart();
        ItemBoxStart();
        LaserStart();
        BossStart();
    }
    /// <summary>
    /// Stops the timed spawners by name, which only works because they were started by string name;
    /// the Boss coroutine keeps running.
    /// </summary>
    public void AllStop()
    {
        StopCoroutine("Ele");
        StopCoroutine("Missale");
        StopCoroutine("LaserFire");
        StopCoroutine("ItemBox");
    }
    /// <summary>
    /// eleOn stops a second Ele wave from being queued before EleState clears it at the end of the
    /// current wave.
    /// </summary>
    public void EleStart()
    {
        if (!bossOn && !eleOn)
        {
            eleOn = true;
            StartCoroutine("Ele");
        }
    }
    public void MissaleStart()
    {
        if (!bossOn)
        {
            StartCoroutine("Missale");
        }
    }
    public void LaserStart()
    {
        if (!bossOn)
        {
            laserOn = false;
            // Each beam of a two-beam laser calls this, so a timer already queued is dropped first.
            StopCoroutine("LaserFire");
            StartCoroutine("LaserFire");
        }
    }
    public void ItemBoxStart()
    {
        if (!bossOn)
        {
            StartCoroutine("ItemBox");
        }
    }

    public void BossStart()
    {
        if (!bossOn)
        {
            StartCoroutine("Boss");
        }
    }
    /// <summary>
    /// After bossApper seconds (180 by default), clears the field, shows the warning text for 5 s
    /// and then places a random boss under the camera.
    /// </summary>
    IEnumerator Boss()
    {
        yield return new WaitForSeconds(bossApper);
        bossOn = true;
        // bossOn is set before AllStop so that later calls to the Start methods do not restart
        // spawning during the boss.
        AllStop();

        GameObject[] enemy = GameObject.FindGameObjectsWithTag("enemy");
        foreach (GameObject t in enemy)
        {
            t.SendMessage("LastMi", SendMessageOptions.DontRequireReceiver);
            t.SetActive(false);
        }
        // Spawn point is 10 units ahead of the camera, on the gameplay plane at z 14.5.
        Vector3 temp = Camera.main.transform.position;
        temp.z = 14.5f;
        temp.x += 10;
        temp.y = 1.3f;
        SoundManager.sm.Play(SoundManager.sm.Inner_Boss, 1f, true);
        bossApperText.SetActive(true);
        Instantiate(bossItem, temp, bossItem.transform.rotation);
        yield return new WaitForSeconds(5f);
        bossApperText.SetActive(false);
        int bossIndex = Random.Range(0, bossObject.Length);
        GameObject boss = (GameObject)Instantiate(bossObject[bossIndex], temp, bossObject[bossIndex].transform.rotation);
        // Parented to the camera so the boss scrolls with the view; the local offsets below are
        // set only for boss indices 0 and 1.
        boss.transform.parent = Camera.main.transform;
        if (bossIndex == 0)
        {
            boss.transform.localPosition = new Vector3(3.5f, 0, 15.5f);

        }
        else if (bossIndex == 1)
        {
            boss.transform.localPosition = new Vector3(2.5f, 3.6f, 15.5f);
            
        }
    }
    IEnumerator Ele()
    {
        // Random.Range with ints excludes the maximum, so the wait is 10 to 29 s by default.
        yield return new WaitForSeconds(Random.Range(eleMinTime, eleMaxTime));
        // The loop body always runs once, so there is at least a further 1 s wait, and it keeps
        // waiting while a laser is active.
        do
        {
            yield return new WaitForSeconds(1f);
        } while (laserOn);
        yield return StartCoroutine("EleState");

    }
    IEnumerator Missale()
    {
        yield return new WaitForSeconds(Random.Range(missaleMinTime, missaleMaxTime));
        do
        {
            yield return new WaitForSeconds(1f);
        } while (laserOn);
        yield return StartCoroutine("MissaleState");
    }
    IEnumerator ItemBox()
    {
        // When itemBoxOn is true, no box is queued and this coroutine ends at once.
        if (!itemBoxOn)
        {
            yield return new WaitForSeconds(Random.Range(itemMinTime, itemMaxTime));
            do
            {
                yield return new WaitForSeconds(1f);
            } while (laserOn);
            Instantiate(itemBox, new Vector3(Player.transform.position.x + 10, 1.7f, 14.5f), itemBox.transform.rotation);
        }
    }
    IEnumerator LaserFire()
    {
        
            yield return new WaitForSeconds(Random.Range(laserMinTime, laserMaxTime));
            // laserOn is set before the warning delay so the other spawners hold off for the whole
            // laser sequence.
            laserOn = true;
            
            yield return new WaitForSeconds(laserWaitTime);
            StartCoroutine("LaserState");
    }



    /// <summary>
    /// Returns one of three lane heights: 0, 1.1 or 2.3.
    /// </summary>
    float ElePosRandom()
    {
        int slot=Random.Range(0, 3);
        float tempY = 0;
        switch (slot)
        {
            case 0: tempY = 0; break;
            case 1: tempY = 1.1f; break;
            case 2: tempY = 2.3f; break;
        }
        return tempY;
    }
    /// <summary>
    /// Returns a uniform scale picked from 1, 1.1, 1.2 or 1.3.
    /// </summary>
    Vector3 RandomScale()
    {
        Vector3 temp = Vector3.zero;
        int scaleIndex = Random.Range(0, 4);
        switch (scaleIndex)
        {
            case 0: 
                temp.x = 1;
                temp.y = 1;
                temp.z = 1; 
                break;
            case 1: 
                temp.x = 1.1f;
                temp.y = 1.1f;
                temp.z = 1.1f; break;
            case 2: 
                temp.x = 1.2f;
                temp.y = 1.2f;
                temp.z = 1.2f; break;
            case 3:
                temp.x = 1.3f;
                temp.y = 1.3f;
                temp.z =1.3f;break;
        }
        return temp;
    }
    /// <summary>
    /// Builds one wave: 1 to 5 pooled obstacles spaced 5 to 7.1 units apart, then a coin trail
    /// after the last one.
    /// </summary>
    IEnumerator EleState()
    {
        yield return null;
        // Gives the player height as 0 to 1 between the two planes; the first obstacle goes on the
        // ground when the player is low and at 1.1 otherwise.
        float playerY = Mathf.InverseLerp(underPlane.position.y, upPlane.position.y, Player.transform.position.y);
        // count is 0 to 5: values 0 and 1 give one obstacle, and each value above 1 adds one more,
        // so 5 gives five.
        int count = Random.Range(0, 6); 
        GameObject tempEle= eleRecyclerPrefab.nextFree;
        tempEle.transform.localScale = RandomScale();
        // lastPos always holds the last obstacle placed, and the coin trail starts from it.
        Transform lastPos = tempEle.transform;
        if (playerY <= 0.3f)
        {
            tempEle.transform.position = new Vector3(Player.transform.position.x + 10, 0, 14.5f);
        }
        else if (playerY <= 0.7f)
        {
            tempEle.transform.position = new Vector3(Player.transform.position.x +10, 1.1f, 14.5f);

        }
        else if (playerY <= 1f)
        {
            tempEle.transform.position = new Vector3(Player.transform.position.x + 10, 1.1f, 14.5f);
        }

        if (count>1)
        {
            GameObject temp = eleRecyclerPrefab.nextFree;
            temp.transform.position = new Vector3(tempEle.transform.position.x + Random.Range(5f, 7.1f), ElePosRandom(), 14.5f);
            lastPos = temp.transform;
            temp.transform.localScale = RandomScale();
            if (count>2)
            {
                GameObject temp1 = eleRecyclerPrefab.nextFree;
                temp1.transform.position = new Vector3(temp.transform.position.x + Random.Range(5f, 7.1f), ElePosRandom(), 14.5f);
                lastPos = temp1.transform;
                temp1.transform.localScale = RandomScale();
                if (count>3)
                {
                    GameObject temp2 = eleRecyclerPrefab.nextFree;
                    temp2.transform.position = new Vector3(temp1.transform.position.x + Random.Range(5f, 7.1f), ElePosRandom(), 14.5f);
                    lastPos = temp2.transform;
                    temp2.transform.localScale = RandomScale();
                    if (count>4)
                    {
                        GameObject temp3 = eleRecyclerPrefab.nextFree;
                        temp3.transform.position = new Vector3(temp2.transform.position.x + Random.Range(5f, 7.1f), ElePosRandom(), 14.5f);
                        lastPos = temp3.transform;
                        temp3.transform.localScale = RandomScale();
                    }
                }
            }
        }

        // The loop runs coincount+1 times, giving 1 to 8 coin pieces; the final one comes from
        // LastCoins.
        int coincount =Random.Range(0,8);
        for (int i = 0; i <= coincount;i++ )
        {
            if (i == coincount)
            {
                // The LastCoins index is chosen from the length of coins, so LastCoins needs at
                // least as many entries as coins.
                Instantiate(LastCoins[Random.Range(0,coins.Length)], new Vector3(lastPos.position.x + Random.Range(7f,8.1f),1.1f, 14.5f), Quaternion.identity);
            }
            else
            {
                GameObject coin = (GameObject)Instantiate(coins[Random.Range(0, coins.Length)], new Vector3(lastPos.position.x + Random.Range(7f, 8.1f), 1.1f, 14.5f), Quaternion.identity);
                lastPos = coin.transform;
            }
               
        }

        // Clearing eleOn here lets EleStart queue the next wave.
        eleOn = false;
        print(eleOn.ToString());
    }
    /// <summary>
    /// A low player gets one beam just above them; otherwise it is either two beams 0.55 above and
    /// below, or one beam 0.28 above.
    /// </summary>
    IEnumerator LaserState()
    {

        float playerY = Mathf.InverseLerp(underPlane.position.y, upPlane.position.y, Player.transform.position.y);
        if (playerY <= 0.3f)
        {
            GameObject temp = laserRecyclerLaser.nextFree;
            temp.transform.parent = Camera.main.transform;
            temp.transform.position = new Vector3(0, Player.transform.position.y + 0.28f, 14.5f);
            // The world position fixes the height, and the local x is then reset to 0 so the beam
            // stays centred on the camera.
            temp.transform.localPosition = new Vector3(0, temp.transform.localPosition.y, temp.transform.localPosition.z);
        }
        else
        {
            int pattern= Random.Range(0,2);
            switch(pattern)
            {
                case 0:
                    GameObject temp = laserRecyclerLaser.nextFree;
                    temp.transform.parent = Camera.main.transform;
                    temp.transform.position = new Vector3(0, Player.transform.position.y + 0.55f, 14.5f);
                    temp.transform.localPosition = new Vector3(0, temp.transform.localPosition.y, temp.transform.localPosition.z);

                    GameObject temp1 = laserRecyclerLaser.nextFree;
                    temp1.transform.parent = Camera.main.transform;
                    temp1.transform.position = new Vector3(0, Player.transform.position.y - 0.55f, 14.5f);
                    temp1.transform.localPosition = new Vector3(0, temp1.transform.localPosition.y, temp1.transform.localPosition.z);
                    break;
                case 1:
                    GameObject temp2 = laserRecyclerLaser.nextFree;
                    temp2.transform.parent = Camera.main.transform;
                    temp2.transform.position = new Vector3(0, Player.transform.position.y + 0.28f, 14.5f);
                    temp2.transform.localPosition = new Vector3(0, temp2.transform.localPosition.y, temp2.transform.localPosition.z);
                    break;
            }
                
        }

        yield return null;
    }
    IEnumerator MissaleState()
    {
        // count is 0 to 5, so a volley can be empty; an empty one has no last warning, so the next
        // volley is queued here.
        int count = Random.Range(0, 6);
        if (count == 0)
        {
            MissaleStart();
        }
        for (int i = 0; i < count;i++ )
        {
            GameObject temp = (GameObject)Instantiate(warningMissale);
            temp.transform.parent = Camera.main.transform;
            temp.transform.position = new Vector3(0, Player.transform.position.y + 0.28f, 14.5f);
            temp.transform.localPosition = new Vector3(2.7f,temp.transform.localPosition.y, temp.transform.localPosition.z);
            // The volley's final warning carries the flag that queues the next volley.
            if (i == count - 1)
            {
                temp.SendMessage("LastMiassil", SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                temp.SendMessage("NoLast", SendMessageOptions.DontRequireReceiver);
            }
            yield return new WaitForSeconds(0.5f);
        }
    }

    public IEnumerator BossMissaleState()
    {
        // Boss volleys always fire 5 to 8 missiles, 0.5 s apart.
        int count = Random.Range(5, 9);
        for (int i = 0; i < count; i++)
        {
            GameObject temp = (GameObject)Instantiate(warningMissale);
            temp.transform.parent = Camera.main.transform;
            temp.transform.position = new Vector3(0, Player.transform.position.y + 0.28f, 14.5f);
            temp.transform.localPosition = new Vector3(2.7f, temp.transform.localPosition.y, temp.transform.localPosition.z);
            temp.SendMessage("NoLast", SendMessageOptions.DontRequireReceiver);
            yield return new WaitForSeconds(0.5f);
        }
    }


    public bool diePlayer;
    public GameObject Endding;
    public void DiePlayer()
    {
        diePlayer = true;
        // Stops every coroutine on this object, the boss timer included.
        StopAllCoroutines();
        Endding.SetActive(true);
    }
    public void ResetPlayer()
    {
        GameObject.FindGameObjectWithTag("Player").SendMessage("PlayerReset", SendMessageOptions.DontRequireReceiver);
    }
    public GameObject[] bossCoin;
    public void BossDie()
    {
        StartCoroutine("BossDieEvent");
    }
    /// <summary>
    /// For about 3 s, drops a coin every 0.3 s or more at a random height 5 units ahead of the
    /// player, then returns to the play music.
    /// </summary>
    public IEnumerator BossDieEvent()
    {
        Transform target=GameObject.FindGameObjectWithTag("Player").transform;
        SoundManager.sm.Play(SoundManager.sm.Inner_clear, 1f,false);
        yield return null;
        float startTime = Time.time;
        while (true)
        {
            print("boosDie Event");
            yield return null;
            if(startTime+3 <Time.time)
            {
                print("boosDie Event end");
                break;
            }

            int roll = Random.Range(0, 100);
            // Rolls 81 to 99 (19 of 100) choose bossCoin[1]; every other roll chooses bossCoin[0].
            if (roll > 80)
            {
                Instantiate(bossCoin[1], new Vector3(target.position.x+5, Random.Range(-0.3f, 2.6f), 14.5f), bossCoin[1].transform.rotation);
            }
            else
            {
                Instantiate(bossCoin[0], new Vector3(target.position.x + 5, Random.Range(-0.3f, 2.6f), 14.5f), bossCoin[0].transform.rotation);
            }
            yield return new WaitForSeconds(0.3f);
        }
        SoundManager.sm.Play(SoundManager.sm.Inner_Play, 1f, true);
    }
}
