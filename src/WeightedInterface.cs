// Something that can be drawn from a list by its weight (see GetRandomFromWeightedList).
public interface WeightedInterface
{
	float Chance { get; }
}
