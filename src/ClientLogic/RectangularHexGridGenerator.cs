/*
 * A hex grid generator that ClientMain names only as a field's type; it lays out a map as
 * HexagonalHexGridGenerator does.
 */
namespace ClientLogic
{
    public class RectangularHexGridGenerator : HexagonalHexGridGenerator
    {
    }
}
