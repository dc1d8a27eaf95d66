/*
 * An empty singleton component with no behaviour of its own.
 */
using UnityEngine;

public class EveryplayManager : Singleton<EveryplayManager>
{   
}
