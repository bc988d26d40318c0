using UnityEngine;
using UnityEngine.UIElements;

public class UIsc : MonoBehaviour
{
    VisualElement m_healthbar;
    public float Currenthealth = 0.5f;

    public static UIsc Instance { get; private set; }




    /// <summary>
    /// Set in Awake so other scripts can use Instance from their Start; the last instance created
    /// wins.
    /// </summary>
    private void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        UIDocument HUDuiDoc = GetComponent<UIDocument>();
        m_healthbar = HUDuiDoc.rootVisualElement.Q<VisualElement>("HealthBar");


        // The bar starts full.
        SetHealthValue(1);
    }


    public void SetHealthValue(float percentage)
    {
        // percentage runs from 0 to 1; 0.5 sets the bar to 50% of its parent's width.
        m_healthbar.style.width = Length.Percent(100 * percentage);
    }


    // Update is called once per frame
    void Update()
    {

    }
    

}
