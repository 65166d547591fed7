/*
 * Holds backup items together with the Product they belong to; the parameterless constructor
 * leaves Product at its default value.
 */
using System.Collections.Generic;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public class BackupItemList : List<BackupItem>
    {
        public BackupItemList() {}

        public BackupItemList(Product product)
        {
            Product = product;
        }

        public Product Product { get; set; }
    }
}
