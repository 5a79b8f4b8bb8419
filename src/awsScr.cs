using UnityEngine;
using UnityEngine.Advertisements;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The game's client of its back end: identity, server-held topaz, store, rewarded ads, coupons,
/// mail and the socket. dataScr adds it on the object that carries externalScr, whose Inspector
/// strings are its settings; the boot waits on onload.
/// </summary>
public class awsScr : MonoSingleton<awsScr>
{
    private const string _rewardedVideo = "rewardedVideo";

    // 로그인과 데이터 로드가 끝나면 true
    public bool onload = false;

    // 서버 우편함
    public Dictionary<string, string> mDic = new Dictionary<string, string>();

    private string identityId = null;

    void Awake()
    {
        // 서버가 기기마다 identity 를 준다 (로그인 공급자가 연결되기 전에는 게스트)
        identityId = ServerStandIn.GetId(GetComponent<externalScr>().IdentityPoolId);
        mDic = ServerStandIn.GetMail(identityId);
    }

    IEnumerator Start()
    {
        // UIDEV 에서는 mainManager.init 이 dataInit 을 부르므로 그 로드를 기다린다.
        if (MonoSingleton<mainManager>.Instance.test != TEST.UIDEV)
        {
            MonoSingleton<dataScr>.Instance.dataInit();
        }
        else
        {
            while (!dataScr.onDataLoded)
            {
                yield return null;
            }
        }

        // 처음 동기화: 서버 잔액은 클라이언트가 가진 토파즈에서 시작한다.
        ServerStandIn.GetCurrency(identityId, MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.TOPAZ, USER_COLUMN.VALUE, 1));

        onload = true;
    }

    public void delayFunc(float seconds, Action act)
    {
        StartCoroutine(delay(seconds, act));
    }

    public void delayFuncTemp<T>(float seconds, Action<T> act, T arg)
    {
        StartCoroutine(delay(seconds, () => act(arg)));
    }

    private IEnumerator delay(float seconds, Action act)
    {
        yield return new WaitForSeconds(seconds);
        act();
    }

    public bool getIDentity(bool prompt = true)
    {
        return identityId != null;
    }

    public string GetStringAuth(string key)
    {
        string value = SignInStandIn.Get(key);
        if (value == null)
        {
            return "None";
        }
        return value;
    }

    /// <summary>
    /// Reads the server's topaz balance back; the client's TOPAZ follows it.
    /// </summary>
    public void getCurrency()
    {
        double topaz = ServerStandIn.GetCurrency(identityId, MonoSingleton<UserDataManager>.Instance.GetJewel());

        MonoSingleton<dataScr>.Instance.setUserDataDouble(USER_ROW.TOPAZ, USER_COLUMN.VALUE, topaz, 1);
        MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().SetLabelJewel(topaz);
    }

    /// <summary>
    /// done gets the amount the server applied (0 when a spend beyond the balance is refused).
    /// </summary>
    public void modifyTopaz(double delta, Action<double> done)
    {
        done(ServerStandIn.ModifyTopaz(identityId, delta));
    }

    /// <summary>
    /// productId is SHOP_TOPAZ column ID. A paid purchase credits the row's ITEM_VALUE topaz and
    /// adds it to TOTAL_TOPAZ_BUY.
    /// </summary>
    public void purchase(string productId)
    {
        if (!StoreStandIn.Purchase(productId))
        {
            Debug.Log("purchase not paid=" + productId);
            return;
        }

        for (int i = 1; i <= MonoSingleton<dataScr>.Instance.getGameDataTable(DATA_TABLE.SHOP_TOPAZ).Rows.Count; i++)
        {
            if (MonoSingleton<dataScr>.Instance.getGameData(DATA_TABLE.SHOP_TOPAZ, (int)SHOP_TOPAZ_COLUMN.ID, i) == productId)
            {
                MonoSingleton<UserDataManager>.Instance.addJewel(MonoSingleton<dataScr>.Instance.getGameDataDouble(DATA_TABLE.SHOP_TOPAZ, (int)SHOP_TOPAZ_COLUMN.ITEM_VALUE, i), (t) =>
                {
                    MonoSingleton<dataScr>.Instance.setUserDataDouble(USER_ROW.TOTAL_TOPAZ_BUY, USER_COLUMN.VALUE, MonoSingleton<dataScr>.Instance.getUserDataDouble(USER_ROW.TOTAL_TOPAZ_BUY, USER_COLUMN.VALUE, 1) + t, 1);
                });
                return;
            }
        }
    }

    /// <summary>
    /// Plays the rewarded video. When it finishes: true (the ad box) opens the box reward popup,
    /// false (popup 19) gives the gold reward.
    /// </summary>
    public void setAds(bool show)
    {
        showAd(() =>
        {
            if (show)
            {
                MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().VisiblePPIRewardPopUp2();
            }
            else
            {
                MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().VisiblePPIRewardPopUp3();
            }
        });
    }

    // 상점 무료 영상 (상점 아이템 1)
    public void setAdsList()
    {
        showAd(() =>
        {
            MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().VisiblePPIRewardPopUp4();
        });
    }

    // 광고를 끝까지 본 경우에만 finished 를 부른다
    private void showAd(Action finished)
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = (result) =>
        {
            if (result == ShowResult.Finished)
            {
                finished();
            }
        };
        Advertisement.Show(_rewardedVideo, options);
    }

    public void setCoupon(string code)
    {
        string answer;
        if (ServerStandIn.UseCoupon(identityId, code, out answer))
        {
            MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().couponDone(answer);
        }
        else
        {
            MonoSingleton<UserDataManager>.Instance.GetUIIngamePanel().couponFail(answer);
        }
    }

    public void sendMessageSocket(string msg)
    {
        ServerStandIn.SocketMessage(identityId, msg);
    }
}
