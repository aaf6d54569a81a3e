/*
 * Round played on four cells. It is won by holding Button1 with Button3, or Button5 with Button8,
 * at the same time. PressBtn records each pressed name in listPressBtn and checks for a winning
 * pair. On a release before a win, UpPressBtn turns the collected names into O and X marks, an
 * error line and an error effect, then empties the list. Most wrong paths clear marks and lines
 * one second later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game38 : GameBase
{
    public Image btn1;
    public Image btn3;
    public Image btn5;
    public Image btn8;

    public GameObject objErrorLine1;
    public GameObject objErrorLine2;
    public GameObject objOKLine1;
    public GameObject objOKLine2;

    public Sprite spriteX;
    public Sprite spriteO;
    public GameObject objAnswerPosition;
    private bool hasWin;//是否已经赢了
    /// <summary>
    /// Names pressed since the last release, without duplicates. UpPressBtn empties it on every
    /// release.
    /// </summary>
    private List<string> listPressBtn = new List<string>();


    void Start()
    {
        ClearLine();
    }

    void Update()
    {
    }

    public void Click1()
    {
        // A lone press of Button1 marks it O, then ShowError2 puts an X on btn8 and shows the
        // second error line.
        ShowO(btn1);
        ShowError2();
        LeanTween.delayedCall(1, () =>
        {
            ClearAllColor();
            ClearLine();
        });
    }

    public void Click3()
    {
        // Lone presses of Button3, Button5 and Button8 all end in ShowError1, which puts an X on
        // btn1.
        ShowO(btn3);
        ShowError1();
        LeanTween.delayedCall(1, () =>
        {
            ClearAllColor();
            ClearLine();
        });
    }

    public void Click5()
    {
        ShowO(btn5);
        ShowError1();
        LeanTween.delayedCall(1, () =>
        {
            ClearAllColor();
            ClearLine();
        });
    }

    public void Click8()
    {
        ShowO(btn8);
        ShowError1();
        LeanTween.delayedCall(1, () =>
        {
            ClearAllColor();
            ClearLine();
        });
    }

    private void ClearAllColor()
    {
        ClearColor(btn1);
        ClearColor(btn3);
        ClearColor(btn5);
        ClearColor(btn8);
    }

    private void ClearColor(Image image)
    {
        image.sprite = null;
        // White with alpha 01 is nearly transparent, so an empty cell shows no mark.
        image.color = ColorUtil.HexToColor("ffffff01");
    }

    private void ShowX(Image image)
    {
        image.color = ColorUtil.HexToColor("ffffffff");
        image.sprite = spriteX;
    }

    private void ShowO(Image image)
    {
        image.color = ColorUtil.HexToColor("ffffffff");
        image.sprite = spriteO;
    }

    private void ShowError1()
    {
        ShowX(btn1);
        ShowError(objAnswerPosition);
        ShowErrorLine1();
        LeanTween.delayedCall(1, () =>
        {
            ClearAllColor();
            ClearLine();
        });
    }

    private void ShowError2()
    {
        ShowX(btn8);
        ShowError(objAnswerPosition);
        ShowErrorLine2();
        LeanTween.delayedCall(1, () =>
        {
            ClearAllColor();
            ClearLine();
        });
    }

    private void ShowThreeOK123()
    {
        ShowO(btn1);
        ShowO(btn3);
        ShowOKLine1();
    }

    private void ShowThreeOK258()
    {
        ShowO(btn5);
        ShowO(btn8);
        ShowOKLine2();
    }

    private void ShowErrorLine1()
    {
        ClearLine();
        objErrorLine1.SetActive(true);
    }

    private void ShowErrorLine2()
    {
        ClearLine();
        objErrorLine2.SetActive(true);
    }

    private void ShowOKLine1()
    {
        ClearLine();
        objOKLine1.SetActive(true);
    }

    private void ShowOKLine2()
    {
        // Unlike the other line helpers, this one does not hide the other lines first.
        objOKLine2.SetActive(true);
    }

    private void ClearLine()
    {
        objErrorLine1.SetActive(false);
        objErrorLine2.SetActive(false);
        objOKLine1.SetActive(false);
        objOKLine2.SetActive(false);
    }

    public void PressBtn(GameObject btnObj)
    {
        Debug.Log("PressBtn:" + btnObj.name);
        AddPress(btnObj.name);
        // The check runs on every press, so the round is won as soon as the second finger of a
        // winning pair lands, before any release.
        if (CheckOK())
        {
            hasWin = true;
            ShowWin(objAnswerPosition, 0.8f, true);
        }
    }

    public void UpPressBtn(GameObject btnObj)
    {
        Debug.Log("UpPressBtn:" + btnObj.name);
        if (!hasWin)
        {
            Debug.Log("UpPressBtn " + btnObj.name);
            // Any three of the four names contain a winning pair, so hasWin is already set once
            // three are collected. Only one or two names reach this branch.
            if (listPressBtn.Count == 1)
            {
                if (listPressBtn.Contains("Button1"))
                {
                    Click1();
                }
                else if (listPressBtn.Contains("Button3"))
                {
                    Click3();
                }
                else if (listPressBtn.Contains("Button5"))
                {
                    Click5();
                }
                else if (listPressBtn.Contains("Button8"))
                {
                    Click8();
                }
            }
            else if (listPressBtn.Count == 2)
            {
                //1和8对角线
                if ((listPressBtn.Contains("Button1") && listPressBtn.Contains("Button8")))
                {
                    // Button1 and Button8 together show both as O with an error effect. After a
                    // second only the marks are cleared.
                    ShowO(btn1);
                    ShowO(btn8);
                    ShowError(objAnswerPosition);
                    LeanTween.delayedCall(1, () => { ClearAllColor(); });
                }
                else
                {
                    //都显示对
                    if (listPressBtn.Contains("Button1"))
                    {
                        ShowO(btn1);
                    }

                    if (listPressBtn.Contains("Button3"))
                    {
                        ShowO(btn3);
                    }

                    if (listPressBtn.Contains("Button5"))
                    {
                        ShowO(btn5);
                    }

                    if (listPressBtn.Contains("Button8"))
                    {
                        ShowO(btn8);
                    }

                    // Example: holding Button3 and Button5 marks both O, then ShowError1 adds an X
                    // on btn1. Holding Button1 and Button5 lacks Button8, so ShowError2 marks btn8
                    // instead.
                    if (!listPressBtn.Contains("Button1"))
                    {
                        ShowError1();
                    }
                    else if (!listPressBtn.Contains("Button8"))
                    {
                        ShowError2();
                    }
                }
            }
        }

        // Runs even after a win, so every release starts from an empty list.
        ClearPress();
    }

    private void AddPress(string btnName)
    {
        if (!listPressBtn.Contains(btnName))
        {
            listPressBtn.Add(btnName);
        }
    }

    private void ClearPress()
    {
        listPressBtn.Clear();
    }

    private bool CheckOK()
    {
        // Button1 with Button3 marks those two O with the first OK line. Button5 with Button8
        // marks those two O with the second OK line.
        if (listPressBtn.Contains("Button1") && listPressBtn.Contains("Button3"))
        {
            ShowThreeOK123();
            return true;
        }
        if (listPressBtn.Contains("Button5") && listPressBtn.Contains("Button8"))
        {
            ShowThreeOK258();
            return true;
        }

        return false;
    }
}
