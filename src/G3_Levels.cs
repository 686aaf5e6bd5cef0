/*
 * Serializable level settings: two grid dimensions, a correct-item count and a correct-item index.
 */
using System;
using UnityEngine;

[Serializable]
public struct G3_Levels
{
    public int widht;
    public int heigh;
    public int qtdCorrectItems;
    public int indexCorrectItem;
}
