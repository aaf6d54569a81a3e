/*
 * Shows the player's energy count next to a key icon and keeps it in step with energy-change
 * messages. A decrease updates the text at once. An increase flies a copy of the key icon from the
 * world origin to the icon over 0.5 seconds, and only then updates the text and destroys the copy.
 */
using UnityEngine;
using UnityEngine.UI;
using com.ootii.Messages;
public class KeyAmount : MonoBehaviour
{
    public Text textKeyAmount;
    public GameObject objImageKey;
    // Start is called before the first frame update
    void Start()
    {
        MessageDispatcher.AddListener(Events.ENERGY_CHANGED_ADD, OnEnergyChangedAdd);
        MessageDispatcher.AddListener(Events.ENERGY_CHANGED_REDUCE, OnEnergyChangedReduce);
    }

    private void OnEnable()
    {
        // Reading on enable picks up changes made while the object was inactive, since the
        // listeners cover only what arrives later.
        textKeyAmount.text = UserData.GetEnergy().ToString();
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener(Events.ENERGY_CHANGED_ADD, OnEnergyChangedAdd);
        MessageDispatcher.RemoveListener(Events.ENERGY_CHANGED_REDUCE, OnEnergyChangedReduce);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnEnergyChangedAdd(IMessage message)
    {
        GameObject objNew = GameObject.Instantiate(this.objImageKey, Vector3.zero,Quaternion.identity, this.transform);
        objNew.transform.position = Vector3.zero;
        LeanTween.move(objNew, this.objImageKey.transform.position, 0.5f).setOnComplete(()=> {
            GameObject.Destroy(objNew);
            textKeyAmount.text = UserData.GetEnergy().ToString();
        });
    }

    public void OnEnergyChangedReduce(IMessage message)
    {
        textKeyAmount.text = UserData.GetEnergy().ToString();
    }
}
