/*
 * String codes sent as taskCode to identify sign, level and new-user tasks.
 */
using UnityEngine;


    public class TaskCodeConst 
   {
    public const string TASK_CODE_SIGN = "6000";
    public const string TASK_LEVEL = "6010";
    public const string TASK_NEW_USER = "6001";
}
