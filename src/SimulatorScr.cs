/*
 * Runs a debug panel every frame. Each non-null slider row shows its value as a percent of the
 * slider maximum, and two labels show the highest x and y the player has reached since the last
 * SetonStart. ActionClick sends the first three slider values to
 * UIGameController.Simulator_Action_Click, so at least three rows are needed.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SimulatorUi
{
    public Text _txtPercent;
    public Slider _slide;
    
}
public class SimulatorScr : MonoBehaviour {
    UIGameController _UI;
    public Text YMax;
    public Text Xmax;
    public SimulatorUi[] _uiSimulator;
    public GameController _Gctrl;
   /// <summary>
   /// Both maxima start at 0, so a position below 0 never shows; only larger values replace them.
   /// </summary>
   private  float _Xmax = 0;
    private float _Ymax = 0;
    void Start()
    {
        _UI = FindObjectOfType<UIGameController>();
        _Gctrl = FindObjectOfType<GameController>();
    }
    public void SetonStart()
    {
        _Xmax = 0;
        _Ymax = 0;
    }
    public void _UpdateUISlide()
    {
        for (int i = 0; i < _uiSimulator.Length; i++)
        {
            if (_uiSimulator[i] != null)
            { 
            float currentValue;
            float minValue = _uiSimulator[i]._slide.minValue;
            float maxValue = _uiSimulator[i]._slide.maxValue;
            currentValue = _uiSimulator[i]._slide.value;

            // The percent uses value over maxValue only: a value of 25 with a max of 50 shows 50.0
            // %.
            _uiSimulator[i]._txtPercent.text = ((((currentValue) / (maxValue)) * 100)).ToString("n1") + " %"  ;
            }

        }
        // Reads the player through GameController, which Start looks up, so this needs that object
        // present in the scene.
        if (_Gctrl._PlayerController.gameObject.transform.position.y > _Ymax)
        {
            _Ymax = _Gctrl._PlayerController.gameObject.transform.position.y;
        }
        if (_Gctrl._PlayerController.gameObject.transform.position.x > _Xmax)
        {
            _Xmax = _Gctrl._PlayerController.gameObject.transform.position.x;
        }
        YMax.text = "Ymax: " + _Ymax.ToString("n1");
        Xmax.text = "Xmax: " + _Xmax.ToString("n1");
    }
	// Update is called once per frame
	void Update () {
        _UpdateUISlide();
    }
    public void ActionClick()
    {
        _UI.Simulator_Action_Click(_uiSimulator[0]._slide.value, _uiSimulator[1]._slide.value, _uiSimulator[2]._slide.value);
    }
}
