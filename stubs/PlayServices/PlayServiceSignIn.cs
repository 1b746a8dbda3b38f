// Plain stand-in for the play-service sign-in plug-in: on ConnectToPlaySertivce it signs nobody in
// and answers its object with PlayerConnectd.
using UnityEngine;

public class PlayServiceSignIn : MonoBehaviour
{
    void ConnectToPlaySertivce() { gameObject.SendMessage("PlayerConnectd"); }
}
