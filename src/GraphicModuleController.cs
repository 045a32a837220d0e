/*
 * Adds nothing to module chaining; it spawns and pools exactly as BaseModuleController does.
 */
using UnityEngine;

public class GraphicModuleController : BaseModuleController
{

}
