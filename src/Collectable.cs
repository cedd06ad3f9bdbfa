/*
 * Handles pickups when another collider enters this trigger. A star clone adds to the star count,
 * spawns a collect effect at its position and is destroyed. Tokens named by their value pay that
 * value as a bonus and are only deactivated. Objects flagged in the inspector also spin from
 * Start.
 */
using RTS;
using UnityEngine;

public class Collectable : MonoBehaviour
{
    public GameObject _goStarCollectEffect;
    private GameObject mgoStarCollectEffect;
    private eCollectableType eTypeValue;
    public bool _RotateObject;

    private void Start()
    {
        if (!this._RotateObject)
            return;
        this.RotateObject();
    }

    public void SetCollectableType(eCollectableType eVal)
    {
        this.eTypeValue = eVal;
    }

    public eCollectableType GetCollectableType()
    {
        return this.eTypeValue;
    }

    private void OnTriggerEnter(Collider other)
    {
        // This matches only instantiated copies, because Instantiate appends (Clone) to the prefab
        // name. After this block the token checks below still run, but they cannot match this
        // name.
        if (this.gameObject.name == "star(Clone)")
        {
            ScoreUpdates._scoreUpdates.UpdateStarCount();
            SoundHandler._cs_soundHandler.PlaySound("star");
            this.transform.GetComponent<MeshRenderer>().enabled = false;
            // The prefab reference itself is activated before it is copied, so the copy starts
            // active; the copy is then placed at the star's position.
            this._goStarCollectEffect.SetActive(true);
            this.mgoStarCollectEffect = Object.Instantiate<GameObject>(this._goStarCollectEffect);
            this.mgoStarCollectEffect.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
            Object.Destroy(this.gameObject);
        }
        // Tokens are deactivated rather than destroyed, so CreateObstacle.ActiveToken can show
        // them again. For example, a token named "30" adds a bonus of 30.
        if (this.gameObject.name == "10")
        {
            ScoreUpdates._scoreUpdates.OnTokenBonus(10);
            SoundHandler._cs_soundHandler.PlaySound("star");
            this.gameObject.SetActive(false);
        }
        else if (this.gameObject.name == "20")
        {
            ScoreUpdates._scoreUpdates.OnTokenBonus(20);
            SoundHandler._cs_soundHandler.PlaySound("star");
            this.gameObject.SetActive(false);
        }
        else if (this.gameObject.name == "30")
        {
            ScoreUpdates._scoreUpdates.OnTokenBonus(30);
            SoundHandler._cs_soundHandler.PlaySound("star");
            this.gameObject.SetActive(false);
        }
        else if (this.gameObject.name == "40")
        {
            ScoreUpdates._scoreUpdates.OnTokenBonus(40);
            SoundHandler._cs_soundHandler.PlaySound("star");
            this.gameObject.SetActive(false);
        }
        else
        {
            if (!(this.gameObject.name == "50"))
                return;
            ScoreUpdates._scoreUpdates.OnTokenBonus(50);
            SoundHandler._cs_soundHandler.PlaySound("star");
            this.gameObject.SetActive(false);
        }
    }

    private void RotateObject()
    {
        Animations.Rotate(this.gameObject, this.transform.eulerAngles, new Vector3(this.transform.eulerAngles.x, 360f, this.transform.eulerAngles.z), 2f, 0.1f, _EaseType.linear, -1, false, false, null);
    }
}
