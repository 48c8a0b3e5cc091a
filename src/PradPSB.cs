/*
 * Every 5 seconds, starting 5 seconds after Start, clones a random prefab from PradKopuly under
 * Parent and shifts it along x by Parent's own local x.
 */
using UnityEngine;

public class PradPSB : MonoBehaviour
{
    public GameObject[] PradKopuly;
    public Transform Parent;

    void Start()
    {
        InvokeRepeating("ShowRandomElectric", 5f, 5f);
    }

    private void ShowRandomElectric()
    {
        // The int overload of Random.Range excludes its upper bound, so the index runs from 0 to
        // Length - 1.
        GameObject electric = Instantiate(PradKopuly[Random.Range(0, PradKopuly.Length)]) as GameObject;
        electric.transform.parent = Parent;
        Vector3 localPos = electric.transform.localPosition;
        localPos.x += Parent.transform.localPosition.x;
        electric.transform.localPosition = localPos;
    }
}
