/// <summary>
/// Graph node contract whose only requirement is an integer distance to another node.
/// </summary>
public interface IGraphNode
{
	int GetDistance (IGraphNode other);
}
