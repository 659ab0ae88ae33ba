/*
 * Enables this object's AudioSource only while play is running, and mutes it during revival, time
 * over, completion or game over.
 */
using UnityEngine;

public class PoliceCarSound : MonoBehaviour {

    void Start() {

    }

    void Update() {
        if (!GameManager._instance.isRevivalTime && !GameManager._instance.isTimeOver && !GameManager._instance.isGameComplete && !GameManager._instance.isGameOver) {
            GetComponent<AudioSource>().enabled = true;
        } else {
            GetComponent<AudioSource>().enabled = false;
        }
    }
}
