/*
 * Response envelope whose data is a UserInfoEntity.
 */
using UnityEngine;


    public class RespUserInfo : RespBase
   {
    public UserInfoEntity data;
    }
