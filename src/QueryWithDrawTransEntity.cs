/*
 * One page of withdrawal or cash records together with its paging counters.
 */
using System.Collections.Generic;
using UnityEngine;


    public class QueryWithDrawTransEntity 
   {
	public int pageInde;
	public int pageSum;
	public int pageSize;
	public int recordSum;
	public List<WithDrawEntity> recordList;
    }
