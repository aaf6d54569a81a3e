public class ExchangeRecord
{
    public const string STATUS_DELIVERED = "DELIVERED";
    public ShopItem product;
    public string createdTime;
    public string status;
}
