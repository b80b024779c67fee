/*
 * Keeps unconfirmed store receipts under one PlayerPrefs key as a single string, with records
 * joined by '&' and fields joined by '|'. pushReceiptInfo appends a record unless its order id
 * already appears. popReceiptInfo returns the records for one server and role. eraseReceiptInfo
 * rewrites the string without a given order. The internal triggers raise the delegate fields, and
 * the remaining methods forward to IAPPurchaser.Instance.
 */
using UnityEngine;
using System;

using LitJson;

using LuaInterface;
using LuaFramework;
/// <summary>
/// Script-facing purchase bridge. It provides the store-result delegate fields, a local list of pending
/// receipts kept in PlayerPrefs, and pass-through calls to IAPPurchaser.
/// </summary>
public class PurchaseWrap
{
    /// <summary>
    /// Separates whole records, while fields use '|'. A field containing either character would
    /// split into the wrong pieces when read back.
    /// </summary>
    static char receipt_separator = '&';

    [NoToLua]
    public struct ReceiptInfo{
        public string serverID;
        public string roleID;
        public string orderID;
        public string receipt;

        /// <summary>
        /// Parses one record; fields after the fourth are dropped. Example: "s1|r9|o42|abc" gives
        /// serverID s1, roleID r9, orderID o42 and receipt abc. With fewer than four fields, every
        /// field is empty.
        /// </summary>
        public ReceiptInfo(string param)
        {
            string[] s = param.Split('|');
            if(s.Length >= 4){
                this.serverID = s[0];
                this.roleID = s[1];
                this.orderID = s[2];
                this.receipt = s[3];
            }else{
                this.serverID = string.Empty;
                this.roleID = string.Empty;
                this.orderID = string.Empty;
                this.receipt = string.Empty;
                UnityEngine.Debug.Log("ReciptInfo error！info =" + param);
            }
        }

        public ReceiptInfo(string _serverID,string _roleID, string _orderID, string _receipt)
        {
            this.serverID = _serverID;
            this.roleID = _roleID;
            this.orderID = _orderID;
            this.receipt = _receipt;
        }

        public string getString(){
            return string.Format("{0}|{1}|{2}|{3}", serverID, roleID, orderID, receipt);
        }
    }

    public delegate void _ConfirmPay(string serverID,string roleID,string orderID,string receipt);
    /// <summary>
    /// These are plain delegate fields, not events, so a script assignment replaces any earlier
    /// handler, and null means no handler is called.
    /// </summary>
    public static _ConfirmPay confirmPay;
    public delegate void _FailPay(string failureReason);
    public static _FailPay failPay;
    public delegate void _InitPurchaseCallBack();
    public static _InitPurchaseCallBack initPurchaseCallback;

#region call back

    [NoToLua]
    internal static void trigerConfirmPay(string serverID,string roleID,string orderID,string receipt)
    {
        if (confirmPay != null)
        {
            confirmPay(serverID, roleID, orderID, receipt);
        }
    }

    [NoToLua]
    internal static void trigerFailPay(string failureReason)
    {
        if (failPay != null)
        {
            Debug.Log("trigerFailPay");
            failPay(failureReason);
        }
    }

    [NoToLua]
    internal static void trigerInitPurchaseCallBack()
    {
        if (initPurchaseCallback != null)
        {
            initPurchaseCallback();
        }
    }
#endregion  
    
  
    
#region receipt
    public static void pushReceiptInfo(ReceiptInfo infoStruct)
    {
        string mKey = "google_reiceipt";
        string nowInfo = infoStruct.getString();

        string trueData = string.Empty;

        string str = PlayerPrefs.GetString(mKey, string.Empty);
        if (System.String.Equals(str, string.Empty))
        {
            trueData = nowInfo;
        }
        else
        { 
            // The duplicate check searches the whole stored string, so an order id found anywhere,
            // even inside another record's field, skips the push.
            int index = str.IndexOf(infoStruct.orderID);
            if(index == -1)
                trueData = string.Format("{0}{1}{2}", str, receipt_separator, nowInfo);
            else{
                Debug.Log("订单重复");
                return;
            }
        }

        PlayerPrefs.SetString(mKey, trueData);
        Debug.Log(mKey + "::" + PlayerPrefs.GetString(mKey));
    }
    /// <summary>
    /// Reads without removing anything; records leave storage only through eraseReceiptInfo.
    /// </summary>
    public static string[] popReceiptInfo(string serverID,string roleID)
    {
        string mKey = "google_reiceipt";
        string result = string.Empty;
               
        if (PlayerPrefs.HasKey(mKey))
        {
            string data = PlayerPrefs.GetString(mKey, string.Empty);

            if (data == string.Empty)
            {
                return new string[0];
            }

            string[] infoList = data.Split(receipt_separator);
            for(int i = 0; i < infoList.Length; i++)
            {
                ReceiptInfo ri = new ReceiptInfo(infoList[i]);
                if(System.String.Equals(ri.serverID, serverID) && System.String.Equals(ri.roleID, roleID))
                {
                    if (System.String.Equals(result, string.Empty))
                    {
                        result = infoList[i];
                    }
                    else
                    {
                        result = string.Format("{0}{1}{2}", result, receipt_separator, infoList[i]);
                    }
                }
            }
            // With no match, result is empty and splitting it gives one empty string; only the
            // early returns give a zero-length array.
            return result.Split(receipt_separator);
        }
        else
        {
            return new string[0];
        }
    }
    public static void eraseReceiptInfo(string _orderID)
    {
        string mKey = "google_reiceipt";
        string result = string.Empty;

        if (PlayerPrefs.HasKey(mKey))
        {
            string data = PlayerPrefs.GetString(mKey, string.Empty);

            if (System.String.Equals(data, string.Empty))
            {
                return; 
            }

            string[] infoList = data.Split(receipt_separator);
            for (int i = 0; i < infoList.Length; i++)
            {
                ReceiptInfo ri = new ReceiptInfo(infoList[i]);
                // Keeps each record whose order id differs, so every record with that id is
                // removed. If none remain, the key holds an empty string rather than being
                // deleted.
                if (!System.String.Equals(ri.orderID, _orderID))
                {
                    if (System.String.Equals(result, string.Empty))
                    {
                        result = infoList[i];
                    }
                    else
                    {
                        result = string.Format("{0}{1}{2}", result, receipt_separator, infoList[i]);
                    }
                }
                
            }
            PlayerPrefs.SetString(mKey, result);
            Debug.Log("after erase " + _orderID + ":" + PlayerPrefs.GetString(mKey));
        }
        else
        {
            Debug.Log("orderID " + _orderID + "do not exist！error！");
        }
    }
#endregion

#region native call
    public static bool Pay(string pay_params,string payID)
    {
        // The returned true does not reflect the purchase outcome.
        IAPPurchaser.Instance.BuyProductID(pay_params,payID);
        return true;
    }

    public static void InitializePurchasing(string uid, string roleid, string[] productIDs)
    {
        IAPPurchaser.Instance.InitializePurchasing(uid,roleid, productIDs);
    }

    public static string GetlocalizedPriceWithID(string productID)
    {
        return IAPPurchaser.Instance.getLocalizedPriceWithID(productID);
    }

    public static string GetCurrencyCodeWithID(string productId)
    {
        return IAPPurchaser.Instance.getCurrencyCodeWithID(productId);
    }
#endregion
}
