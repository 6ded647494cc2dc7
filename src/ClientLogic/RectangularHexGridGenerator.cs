/*
 * A hex grid generator that needs no map file: Width by Height cells of deep water, laid out as
 * HexagonalHexGridGenerator lays out a map.
 */
using System.Linq;

namespace ClientLogic
{
    public class RectangularHexGridGenerator : HexagonalHexGridGenerator
    {
        public int Width;
        public int Height;

        protected override string[] ReadMap(CellGrid cellGrid)
        {
            return Enumerable.Repeat(string.Join(" ", Enumerable.Repeat(((int)GroundType.DeepWater).ToString(), Width)), Height).ToArray();
        }
    }
}
