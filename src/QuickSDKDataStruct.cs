/// <summary>
/// Field-only classes describing login and payment results and payment requests; they hold no
/// logic.
/// </summary>
public class LoginSuccessResultData
{
    public string account_status;
    public string from;
    public string msg;
    public string status;
    public string signature;
    public string uuid;
    public string username;
    public string token;
}

public class PaySuccessResultData
{
    public string orderId;
    public string msg;
}

public class CommonResultData
{
    public string MFCBType;
    public string msg;
}

/// <summary>
/// Pairs a player id with a currency string.
/// </summary>
public class ExtraInfo
{
    public string player_id;
    public string currency;
}

/// <summary>
/// Keeps count and price as strings, but the user level as an int.
/// </summary>
public class PayInfo
{
    public string productId;
    public string productName;
    public string productCount;
    public string productPrice;
    public int userLevel;
    public string playerid;
    public string currency;
}
