/*
 * Ranks tagged racers as they leave this trigger. When a collider tagged horse1 to horse7 exits,
 * it claims the next unset finishing flag on car's CollisionScript, halts that racer's spline
 * mover and first child's animation, and nudges its parent forward. The claimed rank is then
 * written into the first free slot of CollisionScript.posNumbers, skipping the slot that belongs
 * to the stored HorseNumber. All ranking state lives on car's CollisionScript, so every component
 * pointing at the same car shares one finishing order.
 */
using UnityEngine;

/// <summary>
/// Send the position of boats and horses
/// </summary>
public class OtherBoatsPosition : MonoBehaviour
{

    /// <summary>
    /// car must carry a CollisionScript, since every rank flag and posNumbers is read and written
    /// through it.
    /// </summary>
    public GameObject car;
    /// <summary>
    /// Holds the last racer that exited with a handled tag; StopIt relies on it, and it stays null
    /// until the first such exit.
    /// </summary>
    GameObject StopableBoat;
    /// <summary>
    /// Rank from the latest exit. It is -1 until one is claimed, and it keeps its old value when
    /// all eight flags are already set.
    /// </summary>
    int rank = -1;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The tag tests use string.Equals, an exact and case-sensitive match, so any other tag skips
    /// both the ranking and the posNumbers step.
    /// </summary>
    void OnTriggerExit(Collider c)
    {
       
      
            // The flags are tested in order from first to eighth, and only the first unset one is
            // claimed. If firstPos and secondPos are set, this exit gets thirdPos and rank 3. The
            // same chain repeats in every tag branch.
            if (c.gameObject.tag.Equals("horse1"))
            {
              
                if (!car.GetComponent<CollisionScript>().firstPos)
                {
                    // Setting the flag at once reserves first place for this exit, so a later exit
                    // in any branch moves on to secondPos.
                    car.GetComponent<CollisionScript>().firstPos = true;
                    rank = 1;
                   
                }
                else if (!car.GetComponent<CollisionScript>().secondPos)
                {
                    car.GetComponent<CollisionScript>().secondPos = true;
                    rank = 2;
                   
                }
                else if (!car.GetComponent<CollisionScript>().thirdPos)
                {
                    car.GetComponent<CollisionScript>().thirdPos = true;
                    rank = 3;
                  
                }
                else if (!car.GetComponent<CollisionScript>().forthPos)
                {
                    car.GetComponent<CollisionScript>().forthPos = true;
                    rank = 4;
                  
                }
                else if (!car.GetComponent<CollisionScript>().fifthPos)
                {
                    car.GetComponent<CollisionScript>().fifthPos = true;
                    rank = 5;
                  
                }
                else if (!car.GetComponent<CollisionScript>().sixthPos)
                {
                    car.GetComponent<CollisionScript>().sixthPos = true;
                    rank = 6;
                   
                }
                else if (!car.GetComponent<CollisionScript>().seventhPos)
                {
                    car.GetComponent<CollisionScript>().seventhPos = true;
                    rank = 7;
                   

                }
                else if (!car.GetComponent<CollisionScript>().eightPos)
                {
                    car.GetComponent<CollisionScript>().eightPos = true;
                    rank = 8;
                  

                }
                // The racer needs a parent with an SWS.splineMove and at least one child with an
                // Animation, or these lines throw before the position shift.
                StopableBoat = c.gameObject;
                // The mover is stopped on the parent, since the exiting collider's parent is the
                // object holding splineMove.
                StopableBoat.transform.parent.GetComponent<SWS.splineMove>().Stop();
                StopableBoat.transform.GetChild(0).gameObject.GetComponent<Animation>().Stop();
           // After the stop, the parent's local z grows by 1 for horse1, so z 40 becomes 41; x and
           // y are kept.
           StopableBoat.transform.parent.transform.localPosition = new Vector3(StopableBoat.transform.parent.transform.localPosition.x,StopableBoat.transform.parent.transform.localPosition.y,  StopableBoat.transform.parent.transform.localPosition.z + 1);
            }
            else if (c.gameObject.tag.Equals("horse2"))
            {
                // horse2 claims the next free flag through the same chain, so its rank depends
                // only on how many exits came before it, not on its tag.
                if (!car.GetComponent<CollisionScript>().firstPos)
                {
                    car.GetComponent<CollisionScript>().firstPos = true;
                    rank = 1;
                   

                }
                else if (!car.GetComponent<CollisionScript>().secondPos)
                {
                    car.GetComponent<CollisionScript>().secondPos = true;
                    rank = 2;
                   

                }
                else if (!car.GetComponent<CollisionScript>().thirdPos)
                {
                    car.GetComponent<CollisionScript>().thirdPos = true;
                    rank = 3;
                  

                }
                else if (!car.GetComponent<CollisionScript>().forthPos)
                {
                    car.GetComponent<CollisionScript>().forthPos = true;
                    rank = 4;
                   

                }
                else if (!car.GetComponent<CollisionScript>().fifthPos)
                {
                    car.GetComponent<CollisionScript>().fifthPos = true;
                    rank = 5;
                   

                }
                else if (!car.GetComponent<CollisionScript>().sixthPos)
                {
                    car.GetComponent<CollisionScript>().sixthPos = true;
                    rank = 6;
                   

                }
                else if (!car.GetComponent<CollisionScript>().seventhPos)
                {
                    car.GetComponent<CollisionScript>().seventhPos = true;
                    rank = 7;
                  

                }
                else if (!car.GetComponent<CollisionScript>().eightPos)
                {
                    car.GetComponent<CollisionScript>().eightPos = true;
                    rank = 8;
                  

                }
                StopableBoat = c.gameObject;
                StopableBoat.transform.parent.GetComponent<SWS.splineMove>().Stop();
                StopableBoat.transform.GetChild(0).gameObject.GetComponent<Animation>().Stop();
                // horse2 is pushed 3 units along local z, as horse7 is; the other tags use 1, 4,
                // 6, 5 and 7.
                StopableBoat.transform.parent.transform.localPosition = new Vector3(StopableBoat.transform.parent.transform.localPosition.x, StopableBoat.transform.parent.transform.localPosition.y, StopableBoat.transform.parent.transform.localPosition.z + 3);
            }
            else if (c.gameObject.tag.Equals("horse3"))
            {
                if (!car.GetComponent<CollisionScript>().firstPos)
                {
                    car.GetComponent<CollisionScript>().firstPos = true;
                    rank = 1;
                }
                else if (!car.GetComponent<CollisionScript>().secondPos)
                {
                    car.GetComponent<CollisionScript>().secondPos = true;
                    rank = 2;
                }
                else if (!car.GetComponent<CollisionScript>().thirdPos)
                {
                    car.GetComponent<CollisionScript>().thirdPos = true;
                    rank = 3;
                }
                else if (!car.GetComponent<CollisionScript>().forthPos)
                {
                    car.GetComponent<CollisionScript>().forthPos = true;
                    rank = 4;
                }
                else if (!car.GetComponent<CollisionScript>().fifthPos)
                {
                    car.GetComponent<CollisionScript>().fifthPos = true;
                    rank = 5;
                }
                else if (!car.GetComponent<CollisionScript>().sixthPos)
                {
                    car.GetComponent<CollisionScript>().sixthPos = true;
                    rank = 6;
                }
                else if (!car.GetComponent<CollisionScript>().seventhPos)
                {
                    car.GetComponent<CollisionScript>().seventhPos = true;
                    rank = 7;
                }
                else if (!car.GetComponent<CollisionScript>().eightPos)
                {
                    car.GetComponent<CollisionScript>().eightPos = true;
                    rank = 8;
                }
                StopableBoat = c.gameObject;
                StopableBoat.transform.parent.GetComponent<SWS.splineMove>().Stop();
                StopableBoat.transform.GetChild(0).gameObject.GetComponent<Animation>().Stop();
                // horse3 moves 4 units forward, so z 40 becomes 44.
                StopableBoat.transform.parent.transform.localPosition = new Vector3(StopableBoat.transform.parent.transform.localPosition.x, StopableBoat.transform.parent.transform.localPosition.y, StopableBoat.transform.parent.transform.localPosition.z + 4);
            }
            else if (c.gameObject.tag.Equals("horse4"))
            {
                // The flag order matches the other branches, so a horse4 exit that follows four
                // others gets fifthPos and rank 5.
                if (!car.GetComponent<CollisionScript>().firstPos)
                {
                    car.GetComponent<CollisionScript>().firstPos = true;
                    rank = 1;
                }
                else if (!car.GetComponent<CollisionScript>().secondPos)
                {
                    car.GetComponent<CollisionScript>().secondPos = true;
                    rank = 2;
                }
                else if (!car.GetComponent<CollisionScript>().thirdPos)
                {
                    car.GetComponent<CollisionScript>().thirdPos = true;
                    rank = 3;
                }
                else if (!car.GetComponent<CollisionScript>().forthPos)
                {
                    car.GetComponent<CollisionScript>().forthPos = true;
                    rank = 4;
                }
                else if (!car.GetComponent<CollisionScript>().fifthPos)
                {
                    car.GetComponent<CollisionScript>().fifthPos = true;
                    rank = 5;
                }
                else if (!car.GetComponent<CollisionScript>().sixthPos)
                {
                    car.GetComponent<CollisionScript>().sixthPos = true;
                    rank = 6;
                }
                else if (!car.GetComponent<CollisionScript>().seventhPos)
                {
                    car.GetComponent<CollisionScript>().seventhPos = true;
                    rank = 7;
                }
                else if (!car.GetComponent<CollisionScript>().eightPos)
                {
                    // eightPos is the last flag. Once it is set, later exits in any branch still
                    // stop and shift their racer but claim no new rank.
                    car.GetComponent<CollisionScript>().eightPos = true;
                    rank = 8;
                }
                StopableBoat = c.gameObject;
                StopableBoat.transform.parent.GetComponent<SWS.splineMove>().Stop();
                StopableBoat.transform.GetChild(0).gameObject.GetComponent<Animation>().Stop();
                // horse4 is shifted 6 units, one more than horse5 in the next branch.
                StopableBoat.transform.parent.transform.localPosition = new Vector3(StopableBoat.transform.parent.transform.localPosition.x, StopableBoat.transform.parent.transform.localPosition.y, StopableBoat.transform.parent.transform.localPosition.z + 6);

            }
            else if (c.gameObject.tag.Equals("horse5"))
            {
                if (!car.GetComponent<CollisionScript>().firstPos)
                {
                    car.GetComponent<CollisionScript>().firstPos = true;
                    rank = 1;
                }
                else if (!car.GetComponent<CollisionScript>().secondPos)
                {
                    car.GetComponent<CollisionScript>().secondPos = true;
                    rank = 2;
                }
                else if (!car.GetComponent<CollisionScript>().thirdPos)
                {
                    car.GetComponent<CollisionScript>().thirdPos = true;
                    rank = 3;
                }
                else if (!car.GetComponent<CollisionScript>().forthPos)
                {
                    car.GetComponent<CollisionScript>().forthPos = true;
                    rank = 4;
                }
                else if (!car.GetComponent<CollisionScript>().fifthPos)
                {
                    car.GetComponent<CollisionScript>().fifthPos = true;
                    rank = 5;
                }
                else if (!car.GetComponent<CollisionScript>().sixthPos)
                {
                    car.GetComponent<CollisionScript>().sixthPos = true;
                    rank = 6;
                }
                else if (!car.GetComponent<CollisionScript>().seventhPos)
                {
                    car.GetComponent<CollisionScript>().seventhPos = true;
                    rank = 7;
                }
                else if (!car.GetComponent<CollisionScript>().eightPos)
                {
                    car.GetComponent<CollisionScript>().eightPos = true;
                    rank = 8;
                }
                StopableBoat = c.gameObject;
                StopableBoat.transform.parent.GetComponent<SWS.splineMove>().Stop();
                StopableBoat.transform.GetChild(0).gameObject.GetComponent<Animation>().Stop();
                StopableBoat.transform.parent.transform.localPosition = new Vector3(StopableBoat.transform.parent.transform.localPosition.x, StopableBoat.transform.parent.transform.localPosition.y, StopableBoat.transform.parent.transform.localPosition.z + 5);

            }
            else if (c.gameObject.tag.Equals("horse6"))
            {
                // horse6 follows the same eight-step chain; with seven flags already set, it
                // claims eightPos and rank 8.
                if (!car.GetComponent<CollisionScript>().firstPos)
                {
                    car.GetComponent<CollisionScript>().firstPos = true;
                    rank = 1;
                }
                else if (!car.GetComponent<CollisionScript>().secondPos)
                {
                    car.GetComponent<CollisionScript>().secondPos = true;
                    rank = 2;
                }
                else if (!car.GetComponent<CollisionScript>().thirdPos)
                {
                    car.GetComponent<CollisionScript>().thirdPos = true;
                    rank = 3;
                }
                else if (!car.GetComponent<CollisionScript>().forthPos)
                {
                    car.GetComponent<CollisionScript>().forthPos = true;
                    rank = 4;
                }
                else if (!car.GetComponent<CollisionScript>().fifthPos)
                {
                    car.GetComponent<CollisionScript>().fifthPos = true;
                    rank = 5;
                }
                else if (!car.GetComponent<CollisionScript>().sixthPos)
                {
                    car.GetComponent<CollisionScript>().sixthPos = true;
                    rank = 6;
                }
                else if (!car.GetComponent<CollisionScript>().seventhPos)
                {
                    car.GetComponent<CollisionScript>().seventhPos = true;
                    rank = 7;
                }
                else if (!car.GetComponent<CollisionScript>().eightPos)
                {
                    car.GetComponent<CollisionScript>().eightPos = true;
                    rank = 8;
                }
                StopableBoat = c.gameObject;
                StopableBoat.transform.parent.GetComponent<SWS.splineMove>().Stop();
                StopableBoat.transform.GetChild(0).gameObject.GetComponent<Animation>().Stop();
                // horse6 gets the largest shift, 7 units.
                StopableBoat.transform.parent.transform.localPosition = new Vector3(StopableBoat.transform.parent.transform.localPosition.x, StopableBoat.transform.parent.transform.localPosition.y, StopableBoat.transform.parent.transform.localPosition.z + 7);

            }
            else if (c.gameObject.tag.Equals("horse7"))
            {
                // horse7 is the last tag handled; any other tag falls through every branch.
                if (!car.GetComponent<CollisionScript>().firstPos)
                {
                    car.GetComponent<CollisionScript>().firstPos = true;
                    rank = 1;
                }
                else if (!car.GetComponent<CollisionScript>().secondPos)
                {
                    car.GetComponent<CollisionScript>().secondPos = true;
                    rank = 2;
                }
                else if (!car.GetComponent<CollisionScript>().thirdPos)
                {
                    car.GetComponent<CollisionScript>().thirdPos = true;
                    rank = 3;
                }
                else if (!car.GetComponent<CollisionScript>().forthPos)
                {
                    car.GetComponent<CollisionScript>().forthPos = true;
                    rank = 4;
                }
                else if (!car.GetComponent<CollisionScript>().fifthPos)
                {
                    car.GetComponent<CollisionScript>().fifthPos = true;
                    rank = 5;
                }
                else if (!car.GetComponent<CollisionScript>().sixthPos)
                {
                    car.GetComponent<CollisionScript>().sixthPos = true;
                    rank = 6;

                }
                else if (!car.GetComponent<CollisionScript>().seventhPos)
                {
                    car.GetComponent<CollisionScript>().seventhPos = true;
                    rank = 7;
                }
                else if (!car.GetComponent<CollisionScript>().eightPos)
                {
                    car.GetComponent<CollisionScript>().eightPos = true;
                    rank = 8;
                }
                StopableBoat = c.gameObject;
                StopableBoat.transform.parent.GetComponent<SWS.splineMove>().Stop();
                StopableBoat.transform.GetChild(0).gameObject.GetComponent<Animation>().Stop();
                // horse7 uses the same 3-unit shift as horse2.
                StopableBoat.transform.parent.transform.localPosition = new Vector3(StopableBoat.transform.parent.transform.localPosition.x, StopableBoat.transform.parent.transform.localPosition.y, StopableBoat.transform.parent.transform.localPosition.z + 3);

            }
        

    // This check repeats the seven tags, so posNumbers is only touched for a racer handled above.
    // It runs after the branch, so rank already holds this exit's value.
    if(c.gameObject.tag.Equals("horse1") || c.gameObject.tag.Equals("horse2") || c.gameObject.tag.Equals("horse3") || c.gameObject.tag.Equals("horse4") ||
        c.gameObject.tag.Equals("horse5") || c.gameObject.tag.Equals("horse6") || c.gameObject.tag.Equals("horse7"))
    {

        // Scans the eight slots and fills only the first one still at -1 whose 1-based number
        // differs from the stored HorseNumber. With HorseNumber 3 and all slots at -1, the first
        // three exits fill slots 0, 1 and 3, leaving slot 2 free.
        for (int j =0;j < 8; j++)
        {
          
            if(car.GetComponent<CollisionScript>().posNumbers[j] == -1)
            {
                // PlayerPrefs.GetInt returns 0 for a missing HorseNumber, and no j+1 equals 0, so
                // in that case no slot is skipped.
                if(PlayerPrefs.GetInt("HorseNumber") != j+1)
                {
                    car.GetComponent<CollisionScript>().posNumbers[j] = rank;
                    // break stops after one write, so each exit fills at most one slot; if every
                    // eligible slot is already taken, the rank is not recorded.
                    break;

                }
            
            }
        }
    }
    }

    /// <summary>
    /// Repeats the stop steps from OnTriggerExit on StopableBoat. It needs a prior handled exit,
    /// since the field is null before that.
    /// </summary>
    void StopIt()
    {
        StopableBoat.transform.parent.GetComponent<SWS.splineMove>().Stop();
        StopableBoat.transform.GetChild(0).gameObject.GetComponent<Animation>().Stop();
    }
}
