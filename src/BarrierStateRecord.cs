/*
 * Unity component whose Start and Update hooks are both empty.
 */
using UnityEngine;

public class BarrierStateRecord: MonoBehaviour{
    void Start(){
    }
    
    void Update () {
    }
}
