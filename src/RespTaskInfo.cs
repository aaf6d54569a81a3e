/*
 * Response envelope whose data is a TaskInfoEntity.
 */
using UnityEngine;


    public class RespTaskInfo : RespBase
   {
    public TaskInfoEntity data;
    }
