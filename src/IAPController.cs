/*
 * Buys an item from the store by its enum name and hands that item's callback the receipt and
 * whether one came back; the callbacks start unset and need setting before Buy.
 */
using System;
using System.Collections.Generic;
using Billing;

public class IAPController
{
    public enum Item
    {
        Money100,
        Money200
    }

    public class Product
    {
        public Action<string, bool> Callback;
    }

    public static Dictionary<Item, Product> Items = new Dictionary<Item, Product>
    {
        { Item.Money100, new Product() },
        { Item.Money200, new Product() }
    };

    public static void Buy(Item item)
    {
        string receipt = Store.Purchase(item.ToString());
        Items[item].Callback(receipt, receipt != null);
    }
}
