/*
 * Tracks in-app purchases from the store's answer through to a server receipt check. Pay starts a
 * store purchase, and the store reports back through OnIAPResult. That method either raises a pay
 * event directly or queues an order together with its receipt. Queued orders are saved as JSON
 * under the data path, so they are still there after a restart, and Update sends the first queued
 * order to the check URL whenever checking is allowed. A successful server answer removes the
 * matching order and raises Success.
 */
using UnityEngine;
using System;
using System.IO;
using RFramework;
using RFramework.Net;
using RFramework.Tool;
using LitJson;
using System.Collections.Generic;

public class IAPMgr : MonoBehaviour
{
    private IAPOrder _order;
    private bool _canCheck;
    private bool _isPaying;
    public Action<int> OnQay;
    private static Dictionary<string, int> IAPInfoDic;
    private string _filePath = "iap_order.json";

    void Awake()
    {
        _filePath = LuaTools.DataPath + "/" + _filePath;
    }

    static IAPMgr _instance = null;
    /// <summary>
    /// Creates a hidden GameObject on first access; Awake runs during AddComponent, so the file
    /// path is already absolute when this returns.
    /// </summary>
    static public IAPMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("IAPMgr");
                go.hideFlags = HideFlags.HideInHierarchy;
                _instance = go.AddComponent<IAPMgr>();
            }

            return _instance;
        }
    }


    public void Init()
    {
        _order = new IAPOrder();
        // Without useIAP the order list starts empty and _canCheck stays false, so Update sends no
        // checks.
        if (LuaConfig.useIAP)
        {
            InitOrder();
            AddListener();
            StartCheck();
        }
        
    }

    void AddListener()
    {
    }

    void StartCheck()
    {
        _canCheck = true;
    }

    void InitOrder()
    {
        // Orders left from an earlier run are checked again.
        if (File.Exists(_filePath))
        {
            ReadOrder();
        }
    }

    void ReadOrder()
    {
        string content = RFile.Read(_filePath);
        _order = JsonMapper.ToObject<IAPOrder>(content);
    }

    void SaveOrder()
    {
        if(_order == null)
        {
            return;
        }
        string json = JsonMapper.ToJson(_order);
        string outputDir = Path.GetDirectoryName(_filePath);
        if (!Directory.Exists(outputDir))
        {
            Directory.CreateDirectory(outputDir);
        }
        RFile.Write(_filePath, json);
    }

    void CompleteOrder(string orderId, string playerId)
    {
        // Both ids must match; if none does, the order stays queued and is sent again later.
        for (int i = 0; i < _order.orderList.Count; i++)
        {
            IAPInfo info = _order.orderList[i];
            if (info.playerId == playerId && info.orderId == orderId)
            {
                _order.orderList.Remove(info);
                SaveOrder();
                SendPayEvent(QayState.Success);
                return;
            }
        }

        Debug.LogError("没找到订单:" + orderId + " 玩家ID:" + playerId);
    }



    public void Pay(string productId)
    {
        // One purchase at a time: further calls are ignored until OnIAPResult clears the flag.
        if (_isPaying)
        {
            return;
        }
        _isPaying = true;
        // The store answers through OnIAPResult on this GameObject.
        IAPStore.Buy(productId, gameObject.name);
    }

    void OnIAPResult(string result)
    {
        _isPaying = false;
        
        switch (result)
        {
            case "0":
                SendPayEvent(QayState.Fail);
                break;
            case "1":
                SendPayEvent(QayState.Success);
                break;
            case "2":
                SendPayEvent(QayState.Cancel);
                break;
            default:
                // Any other result must be "orderId receipt", e.g. "A1 xyz" gives orderId A1 and
                // receipt xyz. The order is saved before the check, so a lost answer is retried on
                // the next run.
                string[] info = result.Split(' ');
                if( info.Length != 2)
                {
                    Debug.LogError("订单拼接出错");
                    return;
                }

                IAPInfo order = new IAPInfo();
                order.orderId = info[0];
                order.receipt = info[1];
                order.playerId = LuaConfig.PlayerId.ToString();

                
                _order.orderList.Add(order);
                SaveOrder();

                // Returns at once if a check is already in flight; Update then picks the order up
                // from the list.
                RequestCheckReceipt(order);

                break;
        }
    }

    void SendPayEvent(QayState state)
    {
        if (OnQay == null)
        {
            return;
        }

        OnQay((int)state);
    }
    

    // Update is called once per frame
    void Update()
    {
        // Always sends the oldest order, so an order that never verifies keeps later ones waiting.
        if (_canCheck && _order != null && _order.orderList.Count > 0)
        {
            RequestCheckReceipt(_order.orderList[0]);
        }
    }



    void RequestCheckReceipt(IAPInfo info)
    {
        if(_canCheck == false)
        {
            return;
        }

        // Clearing the flag keeps at most one request outstanding; both callbacks re-enable
        // checking after 2 seconds, which spaces out retries.
        _canCheck = false;
        WWWForm form = new WWWForm();
        form.AddField("order", info.orderId);
        form.AddField("player_id", info.playerId);
        form.AddField("receipt", info.receipt);
        RHttp.Send(ServerConfig.IAPCheckUrl, form, (string json) =>
        {
            Invoke("StartCheck", 2);
            IAPResult result = JsonUtility.FromJson<IAPResult>(json);
            if (result.state == "SUCCESS")
            {
                CompleteOrder(result.order, result.player_id);
            }
            else 
            {
                Debug.LogError("支付IAP验证请求失败!" + result.state);
            }
        }, 
        (string fail) =>
        {
            Invoke("StartCheck", 2);
            Debug.LogError("支付IAP验证请求失败! " + fail);
        });

    }









}
