public class SubmitExchangeGoodsResp
{
    public bool flag;
    public int code;
}
