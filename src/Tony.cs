/*
 * Component whose Start, Update and active methods all have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tony : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }

    public void active()
    {
    }
}
