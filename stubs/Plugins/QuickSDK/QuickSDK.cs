// Stands in for QuickSDK, the channel sign-in and billing service: not signed in unless a test sets a user; pay fails.
using System;
using UnityEngine;

namespace quicksdk
{
    public enum FuncType
    {
        QUICK_SDK_FUNC_TYPE_ENTER_BBS = 1,
        QUICK_SDK_FUNC_TYPE_ENTER_USER_CENTER,
        QUICK_SDK_FUNC_TYPE_ENTER_CUSTOMER_CENTER,
        QUICK_SDK_FUNC_TYPE_PAUSED_GAME,
    }

    public enum ToolbarPlace { QUICK_SDK_TOOLBAR_BOT_LEFT = 1 }

    [Serializable]
    public class UserInfo { public string uid, userName, token, errMsg, channleId; }

    public class ErrorMsg { public string errMsg; }

    public class QayResult { public string orderId, cpOrderId, extraParam; }

    public class GameRoleInfo
    {
        public string gameRoleBalance, gameRoleID, gameRoleLevel, gameRoleName, partyName, serverID, serverName, vipLevel,
            roleCreateTime, gameRoleGender, gameRolePower, partyId, professionId, profession, partyRoleId, partyRoleName, friendlist;
    }

    public class OrderInfo
    {
        public string goodsID, goodsName, goodsDesc, quantifier, extrasParams, callbackUrl, cpOrderID;
        public int count;
        public double amount, price;
    }

    // The SDK's answers arrive on these, as the native side sends them.
    public abstract class QuickSDKListener : MonoBehaviour
    {
        public abstract void onInitSuccess();
        public abstract void onInitFailed(ErrorMsg errMsg);
        public abstract void onLoginSuccess(UserInfo userInfo);
        public abstract void onSwitchAccountSuccess(UserInfo userInfo);
        public abstract void onLoginFailed(ErrorMsg errMsg);
        public abstract void onLogoutSuccess();
        public abstract void OnQaySuccess(QayResult payResult);
        public abstract void OnQayCancel(QayResult payResult);
        public abstract void OnQayFailed(QayResult payResult);
        public abstract void onExitSuccess();
    }

    // Answers go to the listener on the next frame. There is no channel: no toolbar, no channel functions.
    public class QuickSDK
    {
        // The user the next login signs in; null (not signed in) unless a test sets it.
        public static UserInfo TestUser;
        // The role last given by createRole, enterGame or updateRole.
        public static GameRoleInfo Role;
        static readonly QuickSDK instance = new QuickSDK();
        QuickSDKListener listener;
        UserInfo user;

        public static QuickSDK getInstance() => instance;

        public void setListener(QuickSDKListener l) => listener = l;

        void Answer(Action<QuickSDKListener> a)
        {
            var l = listener;
            PluginTicker.After(0, () => { if (l != null) a(l); });
        }

        public void login()
        {
            var u = TestUser;
            Answer(l =>
            {
                user = u;
                if (u == null) l.onLoginFailed(new ErrorMsg { errMsg = "not signed in" });
                else l.onLoginSuccess(u);
            });
        }

        public void logout() { user = null; Answer(l => l.onLogoutSuccess()); }

        public void qay(OrderInfo order, GameRoleInfo role)
            => Answer(l => l.OnQayFailed(new QayResult { orderId = "", cpOrderId = order.cpOrderID, extraParam = order.extrasParams }));

        public void createRole(GameRoleInfo role) => Role = role;
        public void enterGame(GameRoleInfo role) => Role = role;
        public void updateRole(GameRoleInfo role) => Role = role;
        public void exit() => Answer(l => l.onExitSuccess());
        public void exitGame() => Application.Quit();
        public bool isChannelHasExitDialog() => false;
        public void showToolBar(ToolbarPlace place) => Debug.Log("QuickSDK: no toolbar to show");
        public void hideToolBar() => Debug.Log("QuickSDK: no toolbar to hide");
        public void callFunction(FuncType type) => Debug.Log("QuickSDK: unsupported " + type);
        public bool isFunctionSupported(FuncType type) => false;
        public string userId() => user?.uid ?? "";
        public int channelType() => 0;
        public string channelName() => "";
        public string getConfigValue(string key) => null;
    }
}
