/*
 * Collects purchase records in a list the constructor creates empty.
 */
using System.Collections.Generic;

public class IAPOrder
{
    public List<IAPInfo> orderList;

    public IAPOrder()
    {
        orderList = new List<IAPInfo>();
    }
}
