/*
 * Checks that SiCAPIMemberFormat writes each public field as "Name = value" and expands a list
 * field into a count followed by its items, indented one level.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace VelleVan.Tests
{
    public class MemberFormatTests
    {
        public class Item
        {
            public int Id;
        }

        public class Holder
        {
            public string Name;
            public List<Item> Files;
        }

        [Fact]
        public void MemberToString_ExpandsListItems()
        {
            Holder holder = new Holder { Name = "case", Files = new List<Item> { new Item { Id = 1 }, new Item { Id = 2 } } };

            string text = SiCAPIMemberFormat.MemberToString(holder, "|");

            // Each field ends with the separator. The list shows its type name and " Items: 2 ",
            // then each item as "Files Item i: " with its fields tab-indented, a blank separator
            // between items and two trailing spaces.
            Assert.Equal("Name = case|Files = System.Collections.Generic.List`1[VelleVan.Tests.MemberFormatTests+Item] Items: 2 |Files Item 0: |\tId = 1||Files Item 1: |\tId = 2|  ", text);
        }
    }
}
