// Stand-in for ABP's localization, virtual file system and UI resource, which no registry serves.
using Microsoft.Extensions.FileProviders;

namespace Volo.Abp.Localization
{
    public class AbpLocalizationOptions
    {
        public LocalizationResourceDictionary Resources { get; } = new();
    }

    public class LocalizationResourceDictionary : Dictionary<Type, LocalizationResource>
    {
        /// <summary>
        /// An unknown type is added here as an empty resource, whereas ABP's Get throws for a type
        /// that was never added.
        /// </summary>
        public LocalizationResource Get<TResource>() => this.GetOrAdd(typeof(TResource), () => new LocalizationResource());
    }

    public class LocalizationResource
    {
        public List<Type> BaseResourceTypes { get; } = new();

        public void AddBaseTypes(params Type[] types) => BaseResourceTypes.AddRange(types);
    }
}

namespace Volo.Abp.VirtualFileSystem
{
    public class AbpVirtualFileSystemOptions
    {
        public FileSetList FileSets { get; } = new();
    }

    public class FileSetList : List<IFileProvider>
    {
        public void AddEmbedded<T>() => Add(new EmbeddedFileProvider(typeof(T).Assembly));
    }
}

namespace Localization.Resources.AbpUi
{
    public class AbpUiResource
    {
    }
}
