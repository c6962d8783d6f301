using System;
using ServerUtils.VO;
using Xunit;

// Step 1: the data layer reads the server's JSON into the VOs.
public class DataLayerTests
{
    [Fact]
    public void LoginReplyParsesTeamAndPlayers()
    {
        string json = "{\"UserVO\":{\"UserID\":\"u1\",\"AuthToken\":\"tok\"}," +
            "\"TeamVO\":{\"TeamID\":\"t1\",\"TeamName\":\"Tigers\",\"Level\":7}," +
            "\"PlayerVoList\":[{\"PlayerID\":\"p1\",\"PlayerName\":\"Ace\",\"Level\":3,\"Star\":4}," +
            "{\"PlayerID\":\"p2\",\"PlayerName\":\"Catcher\",\"Level\":2,\"Star\":3}]}";

        AuthRespVO vo = new AuthRespVO();
        vo.FromJSON(json);

        Assert.Equal("tok", vo.UserVO.AuthToken);
        Assert.Equal("Tigers", vo.TeamVO.TeamName);
        Assert.Equal(7, vo.TeamVO.Level);
        Assert.Equal(2, vo.PlayerVoList.Count);
        Assert.Equal("Ace", vo.PlayerVoList[0].PlayerName);
        Assert.Equal(4, vo.PlayerVoList[0].Star);
        Assert.Equal(2, vo.PlayerVoList[1].Level);
        Assert.Null(vo.Setting);
    }

    [Fact]
    public void TransportErrorReadsBackThroughErrorVO()
    {
        ErrorVO sent = new ErrorVO(0, "Client Error: 404 Not Found", null);
        ErrorVO back = new ErrorVO(sent.toJSON().ToString());

        Assert.Equal(sent.ErrorCode + "", back.ErrorCode + "");
        Assert.Equal("Client Error: 404 Not Found", back.ErrorText + "");
        Assert.Equal(sent.ErrorMsg + "", back.ErrorMsg + "");
    }

    [Fact]
    public void MailBuildTimeIsMillisecondsSince1970Utc()
    {
        MailVO mail = new MailVO("{\"MailID\":\"m1\",\"BuildTime\":1423444702370}");

        Assert.Equal(new DateTime(2015, 2, 9, 1, 18, 22, 370, DateTimeKind.Utc), mail.BuildTime.ToUniversalTime());
    }
}
