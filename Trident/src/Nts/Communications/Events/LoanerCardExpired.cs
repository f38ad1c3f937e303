#region Using Directives

using System;

#endregion

#region Doxygen File Header

/// \file
/// 
/// This file contains the implementation of the \n
/// Trident.Nts.Communications.Events.LoanerCardExpired class.

/// \namespace Trident.Nts.Communications.Events
/// This namespace contains events that are raised by the
/// NTS communications system.  

/// \nclass Trident.Nts.Communications.Events.LoanerCardExpired
/// This NTS event is raised when the associated loaner card has expired.

#endregion

namespace Trident.Nts.Communications.Events
{
	[Serializable]
    public class LoanerCardExpired : NtsEvent
    {
        public LoanerCardExpired() : base()
        {
        }

        public override NtsEventCatagories Category
        {
            get { return NtsEventCatagories.CardAlarms; }
        }

        /// <summary>
        /// Every instance returns the same key, so any code that groups events by key treats all of
        /// these as one event.
        /// </summary>
        public override string GetKey()
        {
            return string.Format("UNKNOWN");
        }

        /// <summary>
        /// Copies only TimeStamp, because this type has no state of its own.
        /// </summary>
        public override object Clone()
        {
            LoanerCardExpired retObj = new LoanerCardExpired();
            retObj.TimeStamp = this.TimeStamp;
            return retObj;
        }
    }//End of class
}//End of Namespace
