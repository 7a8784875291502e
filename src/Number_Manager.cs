/*
 * One number button. Start reads its value from the first child's Text and tints it by last digit;
 * pressed toggles between selected (dark, value passed to GameManager.instance.plus_targetNumber
 * and queued via addPressedButtonToDestroy) and unselected (value passed to minus_targetNumber,
 * colour restored), with the parity of pressedCount as the state. resetNumber, addTen and
 * resetButton let other code change the value or clear the selection.
 */
using UnityEngine;
using UnityEngine.UI;
public class Number_Manager : MonoBehaviour
{

    /// <summary>
    /// Odd means selected, even means not; every press adds one.
    /// </summary>
    private int pressedCount;
    private int _number;
    public Color[] normalStateColors;
    private int colorIndex;
    // Use this for initialization
    void Start()
    {
        pressedCount = 0;
        // The value is parsed from the child Text, so that text must be an integer.
        _number = int.Parse(transform.GetChild(0).gameObject.GetComponent<Text>().text);
		// Colour slot by last digit: multiples of 10 use slot 9, others |n| % 10 - 1, so 13 and -3
		// both use slot 2; normalStateColors needs at least 10 entries.
		if (_number % 10 == 0)
        {
            GetComponent<Button>().image.color = normalStateColors[9];
            } else {

            GetComponent<Button>().image.color = normalStateColors[Mathf.Abs(_number) % 10 - 1];
        }



    }

    /// <summary>
    /// Keeps a selected button dark, otherwise restores its digit colour.
    /// </summary>
    public void resetColor()
    {
        if (pressedCount % 2 == 1)
        {
            setBlack();
        } else
        {
            if (_number % 10 == 0)
            {
                GetComponent<Button>().image.color = normalStateColors[9];
            }
            else
            {
                GetComponent<Button>().image.color = normalStateColors[Mathf.Abs(_number ) % 10 - 1];
            }
        }
    }
    public void pressed()
    {
        if (pressedCount % 2 == 0)
        {
            setBlack();
            GameManager.instance.plus_targetNumber(_number);
            GameManager.instance.addPressedButtonToDestroy(gameObject);

        }
        else
        {
            
            GameManager.instance.minus_targetNumber(_number);
            GameManager.instance.rmPressedButtonToDestroy(gameObject);
            if (_number % 10 == 0)
            {
                GetComponent<Button>().image.color = normalStateColors[9];
            }
            else
            {
                GetComponent<Button>().image.color = normalStateColors[Mathf.Abs(_number ) % 10 - 1];
            }
        }
        pressedCount++;
    }

    private void setBlack()
    {
        Color newColor = Color.black;
        newColor.a = 0.75f;
        GetComponent<Button>().image.color = newColor;
    }

    public void resetNumber(int num)
    {
        _number = num;
        transform.GetChild(0).gameObject.GetComponent<Text>().text = num.ToString();
        GetComponent<Button>().image.color = getColor();
    }

    /// <summary>
    /// Changes the value and label but leaves the current colour as it is.
    /// </summary>
    public void addTen()
    {
        _number += 10;        
        transform.GetChild(0).gameObject.GetComponent<Text>().text = _number.ToString();
    }

    /// <summary>
    /// Clears the selection without notifying GameManager, so the caller handles any sum or list
    /// cleanup.
    /// </summary>
    public void resetButton()
    {
        pressedCount = 0;
        resetColor();
    }

    public Color getColor()
    {
        if (_number % 10 == 0)
        {
            return normalStateColors[9];
        }
        else
        {

            return normalStateColors[Mathf.Abs(_number) % 10 - 1];
        }
    }

}
