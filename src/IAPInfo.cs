/*
 * Serializable purchase record whose order, receipt and player fields start empty, not null.
 */
using System;

[Serializable]
public class IAPInfo
{
    public string orderId = string.Empty;
    public string receipt = string.Empty;
    
    public string playerId = string.Empty;
}
