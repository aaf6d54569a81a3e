using System.Collections.Generic;

public class ShopProductList
{
    public static ShopProductList _instance;
    public List<ShopItem> data;
}
