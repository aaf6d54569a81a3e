/*
 * Sign state: whether the user has signed today and the number of consecutive days.
 */
using LitJson;
using UnityEngine;


    public class SignInfoEntity
   {
        public bool isSignDay;
        public int serialDay;
    }
