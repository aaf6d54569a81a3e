/*
 * Data holder for one point transaction record in a paged point history.
 */
using UnityEngine;


    public class PointTransEntity 
   {
	public string id;
	public string userId;
	public int sum;
	public string source;
	public string taskCode;
	public string taskDesc;
	public int balanceNow;
	public string createTime;
	public string updateTime;
	public string desc;
    }
