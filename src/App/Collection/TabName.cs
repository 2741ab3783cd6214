/*
 * Empty component; attaching it adds nothing but its type.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityGame.App.Collection
{
    public class TabName : MonoBehaviour
    {
    
    }
}
