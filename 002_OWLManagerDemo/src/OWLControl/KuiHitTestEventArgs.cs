using System;
using System.Collections.Generic;
using OWLManager.Acquisition;
namespace OWLManager.OWLControl
{
    /// <summary>
    /// 커스텀 컨트롤에서 쿠이를 찾을 수 있다면 SelectedKuiList 에 저장하여 핸들러에게 보내는 역할을 한다.
    /// </summary>
    public class KuiHitTestEventArgs : EventArgs
    { 
        /// <summary>
        /// 해당 클럭 인덱스에 존재하는 쿠이들을 리스트로 보여준다.
        /// </summary>
        public List<Kui> SelectedKuiList
        {
            get
            {
                return selectedKuiList;
            }
            set
            {
                // Stores the caller's list reference, not a copy.
                selectedKuiList = value;
            }
        }
        /// <summary>
        /// Starts as an empty list so handlers can enumerate it even when no kui was hit.
        /// </summary>
        private List<Kui> selectedKuiList = new List<Kui>();
    }
}
