/*
 * Cycles the menu player's head, collar and shoe sprites in the store and mirrors each choice into
 * the shared game controller. Each pair of methods steps its own index, Left up and Right down,
 * wrapping at the ends of its range: 0 to 17 for heads, 0 to 16 for collars and 0 to 15 for shoes.
 * These ranges match the array sizes of 18, 17 and 16. Start applies the starting indices so the
 * controller holds the shown sprites from the outset.
 */
using UnityEngine;

public class scr_storeItemsSelection : MonoBehaviour {
    public int imgNum;
    public int imgNum2;
    public int imgNum3;
    public scr_gameController gmCtrl;
    public GameObject Head;
    public GameObject Shoe;
    public GameObject Collar;
    public Sprite[] heads = new Sprite[18];
    public Sprite[] collars = new Sprite[17];
    public Sprite[] shoes = new Sprite[16];
    // Use this for initialization
    void Start () {
        Head.GetComponent<SpriteRenderer>().sprite = heads[imgNum];
        Collar.GetComponent<SpriteRenderer>().sprite = collars[imgNum2];
        Shoe.GetComponent<SpriteRenderer>().sprite = shoes[imgNum3];
        gmCtrl.head = Head.GetComponent<SpriteRenderer>().sprite;
        gmCtrl.collar = Collar.GetComponent<SpriteRenderer>().sprite;
        gmCtrl.shoe = Shoe.GetComponent<SpriteRenderer>().sprite;
    }

    public void HeadsLeft()
    {
        // At 17 the next step wraps to 0; from 0, HeadsRight wraps to 17.
        if (imgNum < 17)
        {
            imgNum++;
        }
        else if (imgNum == 17)
        {
            imgNum = 0;
        }
        // The controller and the renderer are updated together so the stored choice matches what
        // is shown.
        gmCtrl.head = heads[imgNum];
        Head.GetComponent<SpriteRenderer>().sprite = heads[imgNum];
    }

    public void HeadsRight()
    {
        if (imgNum > 0)
        {
            imgNum--;
        }
        else if (imgNum == 0)
        {
            imgNum = 17;
        }
        gmCtrl.head = heads[imgNum];
        Head.GetComponent<SpriteRenderer>().sprite = heads[imgNum];
    }

    public void CollarLeft()
    {
        if (imgNum2 < 16)
        {
            imgNum2++;
        }
        else if (imgNum2 == 16)
        {
            imgNum2 = 0;
        }
        gmCtrl.collar = collars[imgNum2];
        Collar.GetComponent<SpriteRenderer>().sprite = collars[imgNum2];
    }

    public void CollarRight()
    {
        if (imgNum2 > 0)
        {
            imgNum2--;
        }
        else if (imgNum2 == 0)
        {
            imgNum2 = 16;
        }
        gmCtrl.collar = collars[imgNum2];
        Collar.GetComponent<SpriteRenderer>().sprite = collars[imgNum2];
    }

    public void ShoesLeft()
    {
        // Shoes wrap at 15 because their array holds 16 sprites.
        if (imgNum3 < 15)
        {
            imgNum3++;
        }
        else if (imgNum3 == 15)
        {
            imgNum3 = 0;
        }
        gmCtrl.shoe = shoes[imgNum3];
        Shoe.GetComponent<SpriteRenderer>().sprite = shoes[imgNum3];
    }

    public void ShoesRight()
    {
        if (imgNum3 > 0)
        {
            imgNum3--;
        }
        else if (imgNum3 == 0)
        {
            imgNum3 = 15;
        }
        gmCtrl.shoe = shoes[imgNum3];
        Shoe.GetComponent<SpriteRenderer>().sprite = shoes[imgNum3];
    }
}
