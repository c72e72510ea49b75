/*
 * Destroys its object 0.4 seconds after Start, then calls CoinsPlus on the Player-tagged
 * EnemyCollecter. Destroy is deferred, so that call still runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Destroyer : MonoBehaviour {

    #region Start
    void Start() {
        StartCoroutine(Destr());
    }
    #endregion

    #region Destroyer
    IEnumerator Destr() {
        yield return new WaitForSeconds(0.4f);
        Destroy(gameObject);
        GameObject.FindGameObjectWithTag("Player").GetComponent<EnemyCollecter>().CoinsPlus();
    }
    #endregion
}
