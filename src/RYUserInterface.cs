using UnityEngine;

namespace Remy.UserInterface
{
    public enum AlertStatus
    {
        eNuetral,
    }

    /// <summary>
    /// The base of every screen. RYUserInterfaceManager sets its state, hands it its data through
    /// UpdateDetails and drives the entry and exit callbacks; the screen below a closed one hears of
    /// it through OnPopUpClosed, with the data that the closed screen set.
    /// </summary>
    public class RYUserInterface : MonoBehaviour
    {
        public class UserInterfaceCommunicationData
        {
            public UserInterfaceStates mSourceState;
            public AlertStatus mAlertStatus;
            public object mOtherData;

            public UserInterfaceCommunicationData(UserInterfaceStates sourceState, AlertStatus alertStatus, object otherData = null)
            {
                mSourceState = sourceState;
                mAlertStatus = alertStatus;
                mOtherData = otherData;
            }
        }

        UserInterfaceCommunicationData mPopUpCloseData;

        public UserInterfaceStates UI_STATE { get; set; }

        public virtual void UpdateDetails(object data)
        {
        }

        public virtual void OnDialogueEntryAnimationStarted()
        {
        }

        public virtual void OnDialogueEntryAnimationCompleted()
        {
        }

        public virtual void OnDialogueExitAnimationStarted()
        {
        }

        public virtual void OnDialogueExitAnimationCompleted()
        {
        }

        public virtual void OnBackButtonClick()
        {
            RYUserInterfaceManager.SharedInstance().ExitAndReturn(this);
        }

        public virtual void OnPopUpClosed(UserInterfaceCommunicationData inData)
        {
        }

        public void SetPopUpCloseCallbackData(UserInterfaceCommunicationData data)
        {
            mPopUpCloseData = data;
        }

        /// <summary>
        /// What the screen below hears when this one closes: the data that was set, or else this
        /// screen's state.
        /// </summary>
        public UserInterfaceCommunicationData GetPopUpCloseCallbackData()
        {
            return mPopUpCloseData ?? new UserInterfaceCommunicationData(UI_STATE, AlertStatus.eNuetral);
        }
    }
}
