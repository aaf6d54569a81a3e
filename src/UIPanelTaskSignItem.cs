/*
 * Draws one day of the sign-in panel in one of three looks chosen by SetState. State 0 shows the
 * lock with a black frame. State 1 shows the OK mark with a yellow frame and the done sprite.
 * State 2 shows the waiting text with a yellow frame and the undone sprite. Any other value leaves
 * the item unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelTaskSignItem : MonoBehaviour
{
    public Image imageLock;
    public Image imageOK;
    public Text textWaitGet;
    public Image imageKey;
    public Image imageFrame;
    public Image imageBG;
    public Sprite spriteUndo;
    public Sprite spriteDone;
    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetState(int state)
    {
        switch (state)
        {
            // The key image and background are optional and skipped when unset; the frame, lock,
            // OK mark and waiting text must be assigned.
            case 0:
                this.imageFrame.color = Color.black;
                if(this.imageKey != null)
                this.imageKey.color = Color.white;
                // Every case sets all three of the OK mark, lock and waiting text, so exactly one
                // is visible whatever the previous state was.
                this.imageOK.gameObject.SetActive(false);
                this.imageLock.gameObject.SetActive(true);
                this.textWaitGet.gameObject.SetActive(false);
                if (this.imageBG != null)
                {
                    this.imageBG.color = Color.white;
                    this.imageBG.sprite = spriteUndo;
                }
                break;
            case 1:
                this.imageFrame.color = Color.yellow;
                if (this.imageKey != null)
                    this.imageKey.color = Color.yellow;
                this.imageOK.gameObject.SetActive(true);
                this.imageLock.gameObject.SetActive(false);
                this.textWaitGet.gameObject.SetActive(false);
                if (this.imageBG != null)
                {
                    this.imageBG.color = Color.white;
                    this.imageBG.sprite = spriteDone;
                }
                break;
            case 2:
                this.imageFrame.color = Color.yellow;
                if (this.imageKey != null)
                    this.imageKey.color = Color.yellow;
                this.imageOK.gameObject.SetActive(false);
                this.imageLock.gameObject.SetActive(false);
                this.textWaitGet.gameObject.SetActive(true);
                if (this.imageBG != null)
                {
                    this.imageBG.color = Color.white;
                    this.imageBG.sprite = spriteUndo;
                }

                break;
        }
    }
}
