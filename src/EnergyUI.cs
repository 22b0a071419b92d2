using UnityEngine;
using UnityEngine.UI;

public class EnergyUI : MonoBehaviour
{
    private Text text;
    private PlayerController pc;
    
    Text textAdd;

    // Start is called before the first frame update
    void Start()
    {
        text = gameObject.GetComponent<Text>();
        pc = GameObject.FindWithTag("Player").GetComponent<PlayerController>();
    }

    // Update is called once per frame
    void Update()
    {
        // Energy is shown truncated to whole numbers, so 39.7 reads as 39.
        text.text = (int)pc.gt + " / " + (int)pc.maxGT;
    }
}
