/*
 * Adds one point when a collider on layer 3 enters this trigger, through the LogicscriptV2 found
 * by the "Logic" tag.
 */
using UnityEngine;

public class pipemiddlescript : MonoBehaviour
{

    public LogicscriptV2 logic;

    private void Start()
    { 
        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicscriptV2>();
        }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer == 3)
        {
            logic.addscore(1);
        }
    }
}
