/*
 * Starts Android purchases through one lazily created instance. The constructor looks up the
 * current Android activity and stores it in a static field. Each Buy method asks that activity to
 * run one prebuilt runnable on its UI thread. The runnable calls a static Java purchase method
 * with the activity and a product code. No purchase result comes back through this class.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class IAPConnection
{
    private static IAPConnection _instance;

    // Android外挂函数定义
    private static AndroidJavaObject activity = null;
    /// <summary>
    /// The delegate reads the static activity field when it runs, not when this initializer creates
    /// it. It therefore sees the activity stored by the constructor, even though the field is still
    /// null at this point.
    /// </summary>
    private static AndroidJavaRunnable runnableShopping1 = new AndroidJavaRunnable(delegate ()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mq.YummyCrushCN.migu.AdMobUnityActivity"))
        {
            // Package 1 sends code "002", and packages 2 to 6 follow in order up to "007".
            jc.CallStatic("PurchaseItem", activity, "002");
        }
    });

    private static AndroidJavaRunnable runnableShopping2 = new AndroidJavaRunnable(delegate ()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mq.YummyCrushCN.migu.AdMobUnityActivity"))
        {
            jc.CallStatic("PurchaseItem", activity, "003");
        }
    });

    private static AndroidJavaRunnable runnableShopping3 = new AndroidJavaRunnable(delegate ()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mq.YummyCrushCN.migu.AdMobUnityActivity"))
        {
            jc.CallStatic("PurchaseItem", activity, "004");
        }
    });

    private static AndroidJavaRunnable runnableShopping4 = new AndroidJavaRunnable(delegate ()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mq.YummyCrushCN.migu.AdMobUnityActivity"))
        {
            jc.CallStatic("PurchaseItem", activity, "005");
        }
    });

    private static AndroidJavaRunnable runnableShopping5 = new AndroidJavaRunnable(delegate ()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mq.YummyCrushCN.migu.AdMobUnityActivity"))
        {
            jc.CallStatic("PurchaseItem", activity, "006");
        }
    });
    private static AndroidJavaRunnable runnableShopping6 = new AndroidJavaRunnable(delegate ()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mq.YummyCrushCN.migu.AdMobUnityActivity"))
        {
            jc.CallStatic("PurchaseItem", activity, "007");
        }
    });

    private static AndroidJavaRunnable runnableShoppingLimit = new AndroidJavaRunnable(delegate ()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.mq.YummyCrushCN.migu.AdMobUnityActivity"))
        {
            // The limited pack uses code "001", ahead of the six numbered packs.
            jc.CallStatic("PurchaseItem", activity, "001");
        }
    });



    // iPhone外挂函数定义
    [DllImport("__Internal")]
    private static extern bool CanPurchase();

    [DllImport("__Internal")]
    private static extern void BuyDiamondsPack1();

    [DllImport("__Internal")]
    private static extern void BuyDiamondsPack2();

    [DllImport("__Internal")]
    private static extern void BuyDiamondsPack3();

    [DllImport("__Internal")]
    private static extern void BuyDiamondsPack4();

    [DllImport("__Internal")]
    private static extern void BuyDiamondsPack5();
    
    [DllImport("__Internal")]
    private static extern void BuyDiamondsPack6();

    [DllImport("__Internal")]
    private static extern void BuyLimitPack();

    [DllImport("__Internal")]
    private static extern void RestorePurchase();

    [DllImport("__Internal")]
    private static extern string GetFacebookURL();

    [DllImport("__Internal")]
    private static extern string GetFacebookSourceApp();

    

    private bool _purchasing;

    private const int IAP_CONNECTION_TIME_OUT = 60;

    /// <summary>
    /// currentActivity is the Android activity hosting the Unity player. Every runnable passes it
    /// to the Java side, so the instance must exist before any Buy call.
    /// </summary>
    private IAPConnection() {
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
	}

    /// <summary>
    /// Creates the instance on the first call and returns the same one afterwards, so the activity
    /// lookup happens once.
    /// </summary>
    public static IAPConnection GetInstance()
    {
        if (_instance == null)
        {
            _instance = new IAPConnection();
        }

        return _instance;
    }

    public string GetFURL()
    {
        return string.Empty;
    }

    public string GetFSourceApp()
    {
        return string.Empty;
    }

    public void ReadProductInfo()
    {
    }

    public bool NetworkActive()
    {
        return true;
    }

    // 买入钻石1
    public void BuyDiamondPackage1()
    {
        // The Java purchase call is made on the Android UI thread through runOnUiThread, not
        // directly from the calling thread.
        activity.Call("runOnUiThread", runnableShopping1);
    }

    // 买入钻石2
    public void BuyDiamondPackage2()
    {
        activity.Call("runOnUiThread", runnableShopping2);
    }

    // 买入钻石3
    public void BuyDiamondPackage3()
    {
        activity.Call("runOnUiThread", runnableShopping3);
    }

    // 买入钻石4
    public void BuyDiamondPackage4()
    {
        activity.Call("runOnUiThread", runnableShopping4);
    }

    // 买入钻石5
    public void BuyDiamondPackage5()
    {
        activity.Call("runOnUiThread", runnableShopping5);
    }
    // 买入钻石6
    public void BuyDiamondPackage6()
    {
        activity.Call("runOnUiThread", runnableShopping6);
    }

    // 买入限时礼包
    public void BuyLimitPackage()
    {
        activity.Call("runOnUiThread", runnableShoppingLimit);
    }

    public void RestorePurchaseEx()
    {
    }

    /// <summary>
    /// Nothing in this class sets or reads this flag; callers own it.
    /// </summary>
    public bool Purchasing
    {
        get
        {
            return _purchasing;
        }
        set
        {
            _purchasing = value;
        }
    }
}
