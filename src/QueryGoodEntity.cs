/*
 * One page of goods, with paging counters that UIPanelDuiHuanOnline compares to decide whether
 * another page exists.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;


    public class QueryGoodEntity
   {
       public int pageIndex;
       public int pageSum;
       public int pageSize;
       public int recordSum;
       public List<GoodEntity> recordList;
    }
