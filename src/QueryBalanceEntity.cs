/*
 * Balance data returned by the balance query and copied into the shared user.
 */
using UnityEngine;


    public class QueryBalanceEntity 
   {
	public string userId;
	public int cashBalance;
	public int pointBalance;
    }
