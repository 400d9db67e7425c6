using System;
using Xunit;
using cxClasses;
using cxClasses.Units;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Library.Tests
{
    public class ClassesTests
    {
        [Fact]
        public void C6_AutoWidthSharesWidthInProportion()
        {
            TcxAutoWidthObject A = new TcxAutoWidthObject(3);
            foreach (int W in new[] { 10, 20, 30 }) A.AddItem().Width = W;
            A.AvailableWidth = 100;
            A.Calculate();
            Assert.Equal(new[] { 17, 33, 50 }, new[] { A[0].AutoWidth, A[1].AutoWidth, A[2].AutoWidth });
        }
    }
}
