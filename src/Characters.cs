/*
 * Asset holding a list of character objects. returnNext steps an index forward and wraps around.
 */
using System.Collections.Generic;
using UnityEngine;


[CreateAssetMenu(fileName = "characters", menuName = "Characters", order = 6)]
public class Characters : ScriptableObject
{
    [SerializeField]
    public List<GameObject> chars;

    public int returnNext(int i)
    {
        // With three entries, 2 gives 0. With an empty list, any index gives 0.
        if (i+1<chars.Count) return i+1;
        else
        {
            return 0;
        }
    }

}
