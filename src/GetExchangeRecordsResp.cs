using System.Collections.Generic;

public class GetExchangeRecordsResp
{
    public List<ExchangeRecord> data;
}
