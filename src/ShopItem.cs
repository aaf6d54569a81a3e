public class ShopItem
{
    public int id;
    public string name;
    public string summary;
    public string detail;
    public int price;
    public int priceExpress;
    public string coverUrl;
    public string coverUrlBig;
}
