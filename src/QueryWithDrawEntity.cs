/*
 * Withdrawal screen data: the user's sign state, cash balance and two lists of WithDrawEntity
 * options, one quick and one normal.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;


    public class QueryWithDrawEntity
    {
        public string userId;
        public bool isNewUser;
        public bool isSignDay;
        public int serialDay;
        public int cashBalance;
        public List<WithDrawEntity> quickWithdrawData;
        public List<WithDrawEntity> normalWithdrawData;
    }
