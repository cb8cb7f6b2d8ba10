/*
 * Internal listener contract with two parameterless callbacks for popup and cancel-button clicks.
 */
using UnityEngine;

namespace IgaworksUnityAOS.IgawLiveOpsPopupEventManager {
  interface IgawLiveOpsPopupUnityEventListener {

    void onPopupClick();
    void onCancelPopupBtnClick();

  }
}
