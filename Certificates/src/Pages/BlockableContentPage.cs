using System;
using System.Threading.Tasks;

namespace Certificates.Pages
{
    /// <summary>
    /// Blockable content page.
    /// Abstracts away the basic idea of a page being refreshable on command and prevents spamming of commands.
    /// Override RefreshCommand().
    /// </summary>
    public class BlockableContentPage : BaseContentPage
    {
        bool isBlocked;
        public bool IsBlocked
        {
            set
            {
                isBlocked = value;
                RaisePropertyChanged();
                if (IsBlocked)
                    ResetBlock();
            }
            get => isBlocked;
        }

        async Task ResetBlock()
        {
            await Task.Delay(BlockingDurationMs);
            IsBlocked = false;
        }

        public int BlockingDurationMs { get; set; } = 2000;
    }
}
