/*
 * Response envelope whose data is an AddBalanceEntity.
 */
using UnityEngine;


    public class RespAddBalance : RespBase
   {
    public AddBalanceEntity data;
    }
