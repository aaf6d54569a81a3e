/*
 * One withdrawal option or record: an amount, a day count and the task code used for it.
 */
using LitJson;
using UnityEngine;


    public class WithDrawEntity
    {
        public int cashAmount;
        public int days;
        public string taskCode;

        /// <summary>
        /// Declaring the three-argument constructor removes the implicit parameterless one; this
        /// restores it for code that creates instances without arguments.
        /// </summary>
        public WithDrawEntity()
        {

        }

        public WithDrawEntity(int _cashAmount, int _days, string _taskCode)
        {
            this.cashAmount = _cashAmount;
            this.days = _days;
            this.taskCode = _taskCode;
        }
    }
