/*
 * Carries the level rank that UserData serializes into the user remark.
 */
using UnityEngine;

public class GameInfoEntity {

    public int rank=1;
}
