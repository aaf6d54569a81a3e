/*
 * Task status for one user and task code, returned by QueryUserTask.
 */
using UnityEngine;


    public class TaskInfoEntity 
   {
    public string userId;
    public string taskCode;
    public bool isDone;
    public string desc;
    public string createTime;
    }
