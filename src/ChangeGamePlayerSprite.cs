/*
 * When the sprite-change flag is set, picks one of the ten character sprite names at random and
 * applies it to this object's tk2d sprite at start. Otherwise the sprite stays unchanged.
 */
using UnityEngine;

public class ChangeGamePlayerSprite : MonoBehaviour
{
    private tk2dSprite tk2dsprite;
    // Use this for initialization
    void Start()
    {
      
        if (Constant.gamePlayerSpriteChanged)
        {
            tk2dsprite = gameObject.GetComponent<tk2dSprite>();
            int randomPlayerSetSprite = Random.Range(0, characters.Length);
            tk2dsprite.SetSprite(characters[randomPlayerSetSprite]);
        }
    }
  
    string[] characters = new string[]{
 		
		"ch1",
		"ch2",
		"ch3",
		"ch4",
		"ch11",
		"ch22",
		"ch33",
		"ch44",
		"ch111",
		"ch1111"

	};
   
    // Update is called once per frame
    void Update()
    {

    }
}
