using System;
using ServerUtils.VO;
using Xunit;

// The data layer reads the server's JSON into the VOs.
public class DataLayerTests
{
    [Fact]
    public void MailBuildTimeIsMillisecondsSince1970Utc()
    {
        MailVO mail = new MailVO("{\"MailID\":\"m1\",\"BuildTime\":1423444702370}");

        Assert.Equal(new DateTime(2015, 2, 9, 1, 18, 22, 370, DateTimeKind.Utc), mail.BuildTime.ToUniversalTime());
    }
}
