using System.Collections.Generic;
using Common;
using Xunit;

namespace Game.Tests
{
    public class DataTests
    {
        [Fact]
        public void CsvLineKeepsListsAndObjectsWhole()
        {
            List<string> cells = JsonImportD.Instance.DoFileToListStr("1,\"a\",[[1,2],[3,4]],{\"x\":1,\"y\":2},");
            Assert.Equal(new[] { "1", "\"a\"", "[[1,2],[3,4]]", "{\"x\":1,\"y\":2}", "" }, cells);
        }
    }
}
