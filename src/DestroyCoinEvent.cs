/*
 * An animator state behaviour with no callbacks, so attaching it changes nothing.
 */
using UnityEngine;

public class DestroyCoinEvent : StateMachineBehaviour {
}
