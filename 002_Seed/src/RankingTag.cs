/*
 * Marks a ranking tab as selected or not by showing one of two transforms at full scale and
 * shrinking the other to zero.
 */
using UnityEngine;

public class RankingTag : MonoBehaviour
{
    public Transform sltTra;
    public Transform unSltTra;

    public void IsSelect(bool flag)
    {
        if (flag)
        {
            sltTra.localScale = Vector3.one;
            unSltTra.localScale = Vector3.zero;
        }
        else
        {
            sltTra.localScale = Vector3.zero;
            unSltTra.localScale = Vector3.one;
        }
    }
}
