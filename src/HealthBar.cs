/*
 * Scales a pie-chart health display against the health value given to SetUp.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour
{
    private Vector3 startScale;

    public float startHealth;

    private PieChartMesh healthPie;

    public void SetUp(float amount)
    {
        startHealth = amount;
        // healthPie is only assigned here, so SetHealthBarSize draws nothing until SetUp has run.
        healthPie = gameObject.GetComponent("PieChartMesh") as PieChartMesh;

        SetHealthBarSize(amount);
    }
    public void SetHealthBarSize(float amount)
    {
        if ( healthPie != null )
        {
            // A start of 80 and an amount of 20 gives 25, which is passed to Draw.
            float percent = amount / startHealth * 100f;
            healthPie.Draw(percent);
        }    
    }
}
