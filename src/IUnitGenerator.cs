/*
 * Contract for placing units on map cells, either in bulk or one at a time.
 */
using System.Collections.Generic;
using UnityEngine;

public interface IUnitGenerator
{
	List<ClientLogic.Unit> SpawnUnits(List<Cell> cells, ref int enterCombatNum);
	ClientLogic.Unit CreatNewUnits(Cell cell, int camp, int roleId);
}
