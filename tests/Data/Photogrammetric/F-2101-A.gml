<?xml version="1.0" encoding="UTF-8"?>
<core:CityModel xmlns:core="http://www.opengis.net/citygml/2.0" xmlns:bldg="http://www.opengis.net/citygml/building/2.0" xmlns:gen="http://www.opengis.net/citygml/generics/2.0" xmlns:app="http://www.opengis.net/citygml/appearance/2.0" xmlns:gml="http://www.opengis.net/gml" xmlns:xlink="http://www.w3.org/1999/xlink">
	<gml:boundedBy>
		<gml:Envelope srsName="EPSG:5254" srsDimension="3">
			<gml:lowerCorner>500000 4400000 1000</gml:lowerCorner>
			<gml:upperCorner>500014 4400010 1007</gml:upperCorner>
		</gml:Envelope>
	</gml:boundedBy>
	<core:cityObjectMember>
		<bldg:Building gml:id="FB_10000000-0000-0000-0000-000000000000">
			<gml:name>Fotogrametrik Bina_105-7</gml:name>
			<gen:stringAttribute name="constructionID">
				<gen:value>2101-A</gen:value>
			</gen:stringAttribute>
			<gen:intAttribute name="takbisPropertyIdentityNumber">
				<gen:value>2101</gen:value>
			</gen:intAttribute>
			<gen:intAttribute name="takbisNeighbourhoodReference">
				<gen:value>502</gen:value>
			</gen:intAttribute>
			<gen:stringAttribute name="blockNumber">
				<gen:value>105</gen:value>
			</gen:stringAttribute>
			<gen:stringAttribute name="parcelNumber">
				<gen:value>7</gen:value>
			</gen:stringAttribute>
			<gen:stringAttribute name="tenderRegistrationNumber">
				<gen:value>2023001</gen:value>
			</gen:stringAttribute>
			<gen:intAttribute name="buildingType">
				<gen:value>1001</gen:value>
			</gen:intAttribute>
			<gen:doubleAttribute name="roofProjectionArea">
				<gen:value>100.00</gen:value>
			</gen:doubleAttribute>
			<gen:intAttribute name="maksIdentityNumber">
				<gen:value>9001</gen:value>
			</gen:intAttribute>
			<app:appearance>
				<app:Appearance>
					<app:surfaceDataMember>
						<app:ParameterizedTexture>
							<app:imageURI>texture.png</app:imageURI>
						</app:ParameterizedTexture>
					</app:surfaceDataMember>
				</app:Appearance>
			</app:appearance>
			<bldg:class>FotogrametrikBina</bldg:class>
			<bldg:measuredHeight uom="m">1007.00</bldg:measuredHeight>
			<bldg:lod0FootPrint>
				<gml:MultiSurface>
					<gml:surfaceMember>
						<gml:Polygon gml:id="Lod0FootPrint_00000000-0000-0000-0000-000000000001"><gml:exterior><gml:LinearRing><gml:posList srsDimension="3">500000 4400000 1000 500010 4400000 1000 500010 4400010 1000 500000 4400010 1000 500000 4400000 1000</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
					</gml:surfaceMember>
				</gml:MultiSurface>
			</bldg:lod0FootPrint>
			<bldg:lod0RoofEdge>
				<gml:MultiSurface>
					<gml:surfaceMember>
						<gml:Polygon gml:id="Lod0RoofEdge_00000000-0000-0000-0000-000000000002"><gml:exterior><gml:LinearRing><gml:posList srsDimension="3">500000 4400000 1006 500010 4400000 1006 500010 4400010 1006 500000 4400010 1006 500000 4400000 1006</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
					</gml:surfaceMember>
				</gml:MultiSurface>
			</bldg:lod0RoofEdge>
			<bldg:lod1Solid>
				<gml:Solid>
					<gml:exterior>
						<gml:CompositeSurface>
							<gml:surfaceMember>
								<gml:Polygon gml:id="Lod1Poligon_00000000-0000-0000-0000-000000000003"><gml:exterior><gml:LinearRing><gml:posList srsDimension="3">500000 4400000 1000 500000 4400010 1000 500010 4400010 1000 500010 4400000 1000 500000 4400000 1000</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
							</gml:surfaceMember>
							<gml:surfaceMember>
								<gml:Polygon gml:id="Lod1Poligon_00000000-0000-0000-0000-000000000004"><gml:exterior><gml:LinearRing><gml:posList srsDimension="3">500000 4400000 1006 500010 4400000 1006 500010 4400010 1006 500000 4400010 1006 500000 4400000 1006</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
							</gml:surfaceMember>
							<gml:surfaceMember>
								<gml:Polygon gml:id="Lod1Poligon_00000000-0000-0000-0000-000000000005"><gml:exterior><gml:LinearRing><gml:posList srsDimension="3">500000 4400000 1000 500010 4400000 1000 500010 4400000 1006 500000 4400000 1006 500000 4400000 1000</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
							</gml:surfaceMember>
							<gml:surfaceMember>
								<gml:Polygon gml:id="Lod1Poligon_00000000-0000-0000-0000-000000000006"><gml:exterior><gml:LinearRing><gml:posList srsDimension="3">500010 4400000 1000 500010 4400010 1000 500010 4400010 1006 500010 4400000 1006 500010 4400000 1000</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
							</gml:surfaceMember>
							<gml:surfaceMember>
								<gml:Polygon gml:id="Lod1Poligon_00000000-0000-0000-0000-000000000007"><gml:exterior><gml:LinearRing><gml:posList srsDimension="3">500010 4400010 1000 500000 4400010 1000 500000 4400010 1006 500010 4400010 1006 500010 4400010 1000</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
							</gml:surfaceMember>
							<gml:surfaceMember>
								<gml:Polygon gml:id="Lod1Poligon_00000000-0000-0000-0000-000000000008"><gml:exterior><gml:LinearRing><gml:posList srsDimension="3">500000 4400010 1000 500000 4400000 1000 500000 4400000 1006 500000 4400010 1006 500000 4400010 1000</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
							</gml:surfaceMember>
						</gml:CompositeSurface>
					</gml:exterior>
				</gml:Solid>
			</bldg:lod1Solid>
			<bldg:lod2MultiSurface>
				<gml:MultiSurface>
					<gml:surfaceMember xlink:href="#Roof_00000000-0000-0000-0000-000000000009"/>
					<gml:surfaceMember xlink:href="#Wall_00000000-0000-0000-0000-000000000011"/>
					<gml:surfaceMember xlink:href="#Wall_00000000-0000-0000-0000-000000000013"/>
					<gml:surfaceMember xlink:href="#Wall_00000000-0000-0000-0000-000000000015"/>
					<gml:surfaceMember xlink:href="#Wall_00000000-0000-0000-0000-000000000017"/>
					<gml:surfaceMember xlink:href="#Ground_00000000-0000-0000-0000-000000000019"/>
				</gml:MultiSurface>
			</bldg:lod2MultiSurface>
			<bldg:lod2TerrainIntersection>
				<gml:MultiCurve>
					<gml:curveMember>
						<gml:LineString><gml:posList srsDimension="3">500000 4400000 1000 500010 4400000 1000 500010 4400010 1000 500000 4400010 1000 500000 4400000 1000</gml:posList></gml:LineString>
					</gml:curveMember>
				</gml:MultiCurve>
			</bldg:lod2TerrainIntersection>
			<bldg:outerBuildingInstallation>
				<bldg:BuildingInstallation gml:id="FBCE_30000000-0000-0000-0000-000000000000">
					<gml:name>Cati Eklenti_1</gml:name>
					<bldg:class>BinaCatiEklenti</bldg:class>
					<bldg:lod2Geometry>
						<gml:MultiSurface>
							<gml:surfaceMember xlink:href="#Roof_00000000-0000-0000-0000-000000000021"/>
						</gml:MultiSurface>
					</bldg:lod2Geometry>
					<bldg:boundedBy>
						<bldg:RoofSurface>
							<gml:name>Çatı</gml:name>
							<bldg:lod2MultiSurface>
								<gml:MultiSurface>
									<gml:surfaceMember>
										<gml:Polygon gml:id="Roof_00000000-0000-0000-0000-000000000021"><gml:exterior><gml:LinearRing gml:id="LinearRing_00000000-0000-0000-0000-000000000022"><gml:posList srsDimension="3">500002 4400002 1007 500004 4400002 1007 500004 4400004 1007 500002 4400004 1007 500002 4400002 1007</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
									</gml:surfaceMember>
								</gml:MultiSurface>
							</bldg:lod2MultiSurface>
						</bldg:RoofSurface>
					</bldg:boundedBy>
				</bldg:BuildingInstallation>
			</bldg:outerBuildingInstallation>
			<bldg:boundedBy>
				<bldg:RoofSurface>
					<gml:name>Çatı</gml:name>
					<bldg:lod2MultiSurface>
						<gml:MultiSurface>
							<gml:surfaceMember>
								<gml:Polygon gml:id="Roof_00000000-0000-0000-0000-000000000009"><gml:exterior><gml:LinearRing gml:id="LinearRing_00000000-0000-0000-0000-000000000010"><gml:posList srsDimension="3">500000 4400000 1006 500010 4400000 1006 500010 4400010 1006 500000 4400010 1006 500000 4400000 1006</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
							</gml:surfaceMember>
						</gml:MultiSurface>
					</bldg:lod2MultiSurface>
				</bldg:RoofSurface>
			</bldg:boundedBy>
			<bldg:boundedBy>
				<bldg:WallSurface>
					<gml:name>Duvar</gml:name>
					<bldg:lod2MultiSurface>
						<gml:MultiSurface>
							<gml:surfaceMember>
								<gml:Polygon gml:id="Wall_00000000-0000-0000-0000-000000000011"><gml:exterior><gml:LinearRing gml:id="LinearRing_00000000-0000-0000-0000-000000000012"><gml:posList srsDimension="3">500000 4400000 1000 500010 4400000 1000 500010 4400000 1006 500000 4400000 1006 500000 4400000 1000</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
							</gml:surfaceMember>
						</gml:MultiSurface>
					</bldg:lod2MultiSurface>
				</bldg:WallSurface>
			</bldg:boundedBy>
			<bldg:boundedBy>
				<bldg:WallSurface>
					<gml:name>Duvar</gml:name>
					<bldg:lod2MultiSurface>
						<gml:MultiSurface>
							<gml:surfaceMember>
								<gml:Polygon gml:id="Wall_00000000-0000-0000-0000-000000000013"><gml:exterior><gml:LinearRing gml:id="LinearRing_00000000-0000-0000-0000-000000000014"><gml:posList srsDimension="3">500010 4400000 1000 500010 4400010 1000 500010 4400010 1006 500010 4400000 1006 500010 4400000 1000</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
							</gml:surfaceMember>
						</gml:MultiSurface>
					</bldg:lod2MultiSurface>
				</bldg:WallSurface>
			</bldg:boundedBy>
			<bldg:boundedBy>
				<bldg:WallSurface>
					<gml:name>Duvar</gml:name>
					<bldg:lod2MultiSurface>
						<gml:MultiSurface>
							<gml:surfaceMember>
								<gml:Polygon gml:id="Wall_00000000-0000-0000-0000-000000000015"><gml:exterior><gml:LinearRing gml:id="LinearRing_00000000-0000-0000-0000-000000000016"><gml:posList srsDimension="3">500010 4400010 1000 500000 4400010 1000 500000 4400010 1006 500010 4400010 1006 500010 4400010 1000</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
							</gml:surfaceMember>
						</gml:MultiSurface>
					</bldg:lod2MultiSurface>
				</bldg:WallSurface>
			</bldg:boundedBy>
			<bldg:boundedBy>
				<bldg:WallSurface>
					<gml:name>Duvar</gml:name>
					<bldg:lod2MultiSurface>
						<gml:MultiSurface>
							<gml:surfaceMember>
								<gml:Polygon gml:id="Wall_00000000-0000-0000-0000-000000000017"><gml:exterior><gml:LinearRing gml:id="LinearRing_00000000-0000-0000-0000-000000000018"><gml:posList srsDimension="3">500000 4400010 1000 500000 4400000 1000 500000 4400000 1006 500000 4400010 1006 500000 4400010 1000</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
							</gml:surfaceMember>
						</gml:MultiSurface>
					</bldg:lod2MultiSurface>
				</bldg:WallSurface>
			</bldg:boundedBy>
			<bldg:boundedBy>
				<bldg:GroundSurface>
					<gml:name>Zemin</gml:name>
					<bldg:lod2MultiSurface>
						<gml:MultiSurface>
							<gml:surfaceMember>
								<gml:Polygon gml:id="Ground_00000000-0000-0000-0000-000000000019"><gml:exterior><gml:LinearRing gml:id="LinearRing_00000000-0000-0000-0000-000000000020"><gml:posList srsDimension="3">500000 4400000 1000 500000 4400010 1000 500010 4400010 1000 500010 4400000 1000 500000 4400000 1000</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
							</gml:surfaceMember>
						</gml:MultiSurface>
					</bldg:lod2MultiSurface>
				</bldg:GroundSurface>
			</bldg:boundedBy>
			<bldg:consistsOfBuildingPart>
				<bldg:BuildingPart gml:id="FBK_20000000-0000-0000-0000-000000000000">
					<gml:name>Part_1</gml:name>
					<app:appearance>
						<app:Appearance>
							<app:surfaceDataMember>
								<app:ParameterizedTexture>
									<app:imageURI>texture.png</app:imageURI>
								</app:ParameterizedTexture>
							</app:surfaceDataMember>
						</app:Appearance>
					</app:appearance>
					<bldg:class>FotogrametrikBinaPart</bldg:class>
					<bldg:measuredHeight uom="m">1003.00</bldg:measuredHeight>
					<bldg:lod0FootPrint>
						<gml:MultiSurface>
							<gml:surfaceMember>
								<gml:Polygon gml:id="Lod0FootPrint_00000000-0000-0000-0000-000000000023"><gml:exterior><gml:LinearRing><gml:posList srsDimension="3">500010 4400000 1000 500014 4400000 1000 500014 4400004 1000 500010 4400004 1000 500010 4400000 1000</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
							</gml:surfaceMember>
						</gml:MultiSurface>
					</bldg:lod0FootPrint>
					<bldg:lod0RoofEdge>
						<gml:MultiSurface>
							<gml:surfaceMember>
								<gml:Polygon gml:id="Lod0RoofEdge_00000000-0000-0000-0000-000000000024"><gml:exterior><gml:LinearRing><gml:posList srsDimension="3">500010 4400000 1003 500014 4400000 1003 500014 4400004 1003 500010 4400004 1003 500010 4400000 1003</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
							</gml:surfaceMember>
						</gml:MultiSurface>
					</bldg:lod0RoofEdge>
					<bldg:lod1Solid>
						<gml:Solid>
							<gml:exterior>
								<gml:CompositeSurface>
									<gml:surfaceMember>
										<gml:Polygon gml:id="Lod1Poligon_00000000-0000-0000-0000-000000000025"><gml:exterior><gml:LinearRing><gml:posList srsDimension="3">500010 4400000 1000 500010 4400004 1000 500014 4400004 1000 500014 4400000 1000 500010 4400000 1000</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
									</gml:surfaceMember>
									<gml:surfaceMember>
										<gml:Polygon gml:id="Lod1Poligon_00000000-0000-0000-0000-000000000026"><gml:exterior><gml:LinearRing><gml:posList srsDimension="3">500010 4400000 1003 500014 4400000 1003 500014 4400004 1003 500010 4400004 1003 500010 4400000 1003</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
									</gml:surfaceMember>
									<gml:surfaceMember>
										<gml:Polygon gml:id="Lod1Poligon_00000000-0000-0000-0000-000000000027"><gml:exterior><gml:LinearRing><gml:posList srsDimension="3">500010 4400000 1000 500014 4400000 1000 500014 4400000 1003 500010 4400000 1003 500010 4400000 1000</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
									</gml:surfaceMember>
									<gml:surfaceMember>
										<gml:Polygon gml:id="Lod1Poligon_00000000-0000-0000-0000-000000000028"><gml:exterior><gml:LinearRing><gml:posList srsDimension="3">500014 4400000 1000 500014 4400004 1000 500014 4400004 1003 500014 4400000 1003 500014 4400000 1000</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
									</gml:surfaceMember>
									<gml:surfaceMember>
										<gml:Polygon gml:id="Lod1Poligon_00000000-0000-0000-0000-000000000029"><gml:exterior><gml:LinearRing><gml:posList srsDimension="3">500014 4400004 1000 500010 4400004 1000 500010 4400004 1003 500014 4400004 1003 500014 4400004 1000</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
									</gml:surfaceMember>
									<gml:surfaceMember>
										<gml:Polygon gml:id="Lod1Poligon_00000000-0000-0000-0000-000000000030"><gml:exterior><gml:LinearRing><gml:posList srsDimension="3">500010 4400004 1000 500010 4400000 1000 500010 4400000 1003 500010 4400004 1003 500010 4400004 1000</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
									</gml:surfaceMember>
								</gml:CompositeSurface>
							</gml:exterior>
						</gml:Solid>
					</bldg:lod1Solid>
					<bldg:lod2MultiSurface>
						<gml:MultiSurface>
							<gml:surfaceMember xlink:href="#Roof_00000000-0000-0000-0000-000000000031"/>
						</gml:MultiSurface>
					</bldg:lod2MultiSurface>
					<bldg:lod2TerrainIntersection>
						<gml:MultiCurve>
							<gml:curveMember>
								<gml:LineString><gml:posList srsDimension="3">500010 4400000 1000 500014 4400000 1000 500014 4400004 1000 500010 4400004 1000 500010 4400000 1000</gml:posList></gml:LineString>
							</gml:curveMember>
						</gml:MultiCurve>
					</bldg:lod2TerrainIntersection>
					<bldg:boundedBy>
						<bldg:RoofSurface>
							<gml:name>Çatı</gml:name>
							<bldg:lod2MultiSurface>
								<gml:MultiSurface>
									<gml:surfaceMember>
										<gml:Polygon gml:id="Roof_00000000-0000-0000-0000-000000000031"><gml:exterior><gml:LinearRing gml:id="LinearRing_00000000-0000-0000-0000-000000000032"><gml:posList srsDimension="3">500010 4400000 1003 500014 4400000 1003 500014 4400004 1003 500010 4400004 1003 500010 4400000 1003</gml:posList></gml:LinearRing></gml:exterior></gml:Polygon>
									</gml:surfaceMember>
								</gml:MultiSurface>
							</bldg:lod2MultiSurface>
						</bldg:RoofSurface>
					</bldg:boundedBy>
				</bldg:BuildingPart>
			</bldg:consistsOfBuildingPart>
		</bldg:Building>
	</core:cityObjectMember>
</core:CityModel>
