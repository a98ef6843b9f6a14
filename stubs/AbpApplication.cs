// Stand-in for ABP's application DTOs, which no registry serves.
namespace Volo.Abp.Application.Dtos;

public class EntityDto<TKey>
{
    public TKey Id { get; set; }
}

public record ListResultDto<T>(IReadOnlyList<T> Items);

public record PagedResultDto<T>(long TotalCount, IReadOnlyList<T> Items);

public class PagedAndSortedResultRequestDto
{
    public string Sorting { get; set; }

    public int SkipCount { get; set; }

    public int MaxResultCount { get; set; } = 10;
}
