/*
 * Component whose live copy is reached through Instance; ShowInvitation activates the invitation
 * object.
 */
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Shows the friend invitations that came in.
    /// </summary>
    public class InviteFriendLogic : MonoBehaviour
    {
        public static InviteFriendLogic Instance = null;

        public GameObject invitation;

        void Awake()
        {
            Instance = this;
        }

        void OnDestroy()
        {
            // An older copy's destruction leaves a newer copy's reference in place.
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public void ShowInvitation()
        {
            invitation.SetActive(true);
        }
    }
}
